/*
 * Holds a color as hue in degrees, saturation and value, and converts it to and from a WPF Color.
 * The three numbers are the stored state. Reading Color rebuilds a Color from them each time, and
 * writing it decomposes the channels back through GetHue and GetSaturation. A Color read back can
 * differ from the one written, because GetColorFromHsv maps saturation onto three bands.
 */
using System;
using System.Windows.Media;

namespace Braroren.Domovea.Controls.ColorPickers
{
    public sealed class HsvColor
    {

        #region Constructor

        /// <summary>
        /// Hue 0, saturation 0 and value 1 read back as opaque white, through the saturation-zero
        /// branch of GetColorFromHsv.
        /// </summary>
        public HsvColor()
        {
            this.Hue = 0;
            this.Saturation = 0;
            this.Value = 1;
        }

        /// <summary>
        /// Goes through the Color setter, so all three numbers are filled from the color's
        /// channels.
        /// </summary>
        public HsvColor(Color color)
        {
            this.Color = color;
        }

        public HsvColor(double hue, double saturation, double value)
        {
            this.Hue = hue;
            this.Saturation = saturation;
            this.Value = value;
        }
        #endregion

        #region Properties

        public double Hue
        {
            get;
            set;
        }

        public double Saturation
        {
            get;
            set;
        }

        public double Value
        {
            get;
            set;
        }

        public Color Color
        {
            get
            {
                return GetColorFromHsv(Hue, Saturation, Value);
            }
            set
            {
                Hue = GetHue(value);
                Saturation = GetSaturation(value);
                // Value is the largest channel scaled to 0 to 1, the scale that
                // GetColorFromHsv multiplies by 255.
                Value = Math.Max(value.R, Math.Max(value.G, value.B)) / 255.0;
            }
        }

        #endregion

        #region Methods

        public HsvColor Copy()
        {
            return new HsvColor(this.Hue, this.Saturation, this.Value);
        }

        /// <summary>
        /// Returns (max - min) / max over the channels scaled to 0..1, so (255, 128, 0) gives (1 -
        /// 0) / 1 = 1. Equal channels, black included, return 0 before the division, so a zero max
        /// is never divided by.
        /// </summary>
        public static float GetSaturation(Color color)
        {
            var normalizedR = color.R / 255f;
            var normalizedG = color.G / 255f;
            var normalizedB = color.B / 255f;

            var cmax = Math.Max(normalizedR, Math.Max(normalizedG, normalizedB));
            var cmin = Math.Min(normalizedR, Math.Min(normalizedG, normalizedB));

            if (cmax == cmin)
            {
                return 0;
            }

            return (cmax - cmin) / cmax;
        }

        /// <summary>
        /// The hue comes from whichever channel is largest, offset by 0, 2 or 4 sixths of the
        /// circle and then scaled by 60. For (255, 128, 0), red is largest, delta is 1 and H =
        /// 0.502 * 60, about 30.1.
        /// </summary>
        public static float GetHue(Color color)
        {
            var normalizedR = color.R / 255f;
            var normalizedG = color.G / 255f;
            var normalizedB = color.B / 255f;

            var cmax = Math.Max(normalizedR, Math.Max(normalizedG, normalizedB));
            var cmin = Math.Min(normalizedR, Math.Min(normalizedG, normalizedB));

            var delta = cmax - cmin;
            var H = 0f;

            //Gray Color
            if (cmin == cmax)
            {
                // Equal channels make delta zero, so this returns before the divisions below,
                // giving cmax, the brightness on a 0..1 scale.
                return cmax;
            }

            //Red is max
            if (normalizedR == cmax)
            {
                H = (normalizedG - normalizedB) / delta;
            }
            //Green is max
            else if (normalizedG == cmax)
            {
                H = 2f + (normalizedB - normalizedR) / delta;
            }
            //Blue is max
            else
            {
                H = 4f + (normalizedR - normalizedG) / delta;
            }

            H *= 60;

            // Only the red case can go negative, when blue exceeds green: (255, 0, 128) gives
            // -0.502 * 60, about -30.1, which is wrapped to 329.9.
            if (H < 0)
            {
                H = H + 360;
            }

            return H;
        }

        public static double NormalizeSaturation(double saturation)
        {
            if (saturation < 0)
            {
                return 0;
            }
            if (saturation > 1)
            {
                return 1;
            }

            return saturation;
        }

        /// <summary>
        /// Hue is first wrapped into 0..360, so -30 becomes 330 and 725 becomes 5. Saturation then
        /// picks the case. At 0 or less the result is a gray of the given value. Above 0 and below
        /// 0.3 it is white whatever the value. At 0.3 or more saturation is replaced by 1, so the
        /// result is the fully saturated hue scaled by value.
        /// </summary>
        public static Color GetColorFromHsv(double hue, double saturation, double value)
        {
            while (hue < 0)
            {
                hue += 360;
            }

            while (hue >= 360)
            {
                hue -= 360;
            }

            if (value <= 0)
            {
                return Color.FromArgb(255,
                    RestrictToByte(value * byte.MaxValue), RestrictToByte(value * byte.MaxValue), RestrictToByte(value * byte.MaxValue));
            }
            //If saturation is very low, just return the value.
            if (saturation <= 0)
            {
                return Color.FromArgb(255,
                    RestrictToByte(value * byte.MaxValue),
                    RestrictToByte(value * byte.MaxValue),
                    RestrictToByte(value * byte.MaxValue));
            }

            if (saturation < 0.3)
            {
                return Color.FromArgb(255,
                    RestrictToByte(1 * byte.MaxValue),
                    RestrictToByte(1 * byte.MaxValue),
                    RestrictToByte(1 * byte.MaxValue));
            }

            saturation = 1;
            double hf = hue / 60.0;

            // i is the sixth of the circle and f the position inside it. With hue 30 and value 1,
            // hf is 0.5, i is 0, pv is 0 and tv is 0.5, so case 0 gives (255, 127, 0).
            int i = (int)Math.Floor(hf);
            double f = hf - i;

            double pv = value * (1 - saturation);
            double qv = value * (1 - saturation * f);
            double tv = value * (1 - saturation * (1 - f));

            double red;
            double green;
            double blue;
            switch (i)
            {
                case 0: red = value; green = tv; blue = pv; break;
                case 1: red = qv; green = value; blue = pv; break;
                case 2: red = pv; green = value; blue = tv; break;
                case 3: red = pv; green = qv; blue = value; break;
                case 4: red = tv; green = pv; blue = value; break;
                case 5: red = value; green = pv; blue = qv; break;
                case 6: red = value; green = tv; blue = pv; break;
                case -1: red = value; green = pv; blue = qv; break;
                default:
                    red = value;
                    green = value;
                    blue = value;
                    break;
            }

            return Color.FromArgb(255,
                RestrictToByte(red * byte.MaxValue),
                RestrictToByte(green * byte.MaxValue),
                RestrictToByte(blue * byte.MaxValue));
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Clamps to 0..255 and truncates, so 127.5 becomes 127 and 300 becomes 255.
        /// </summary>
        private static byte RestrictToByte(double value)
        {
            if (value < 0)
            {
                return 0;
            }
            else if (value > 255)
            {
                return 255;
            }
            else
            {
                return (byte)value;
            }
        }
        #endregion
    }
}
