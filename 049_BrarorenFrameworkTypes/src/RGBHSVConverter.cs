namespace Braroren.Framework.Types
{
    using System;
    using System.Drawing;

    public static class RGBHSVConverter
    {
        /// <summary>
        /// Inputs are expected in 0..255; hue comes out in degrees 0..360, saturation and value in
        /// 0..1.
        /// </summary>
        public static void ColorToHSV(int R, int G, int B, out double hue, out double saturation, out double value)
        {
            int num = Math.Max(R, Math.Max(G, B));
            int num2 = Math.Min(R, Math.Min(G, B));
            hue = 0.0;
            // Grey colours have no defined hue, so 0 is used; this also keeps the divisions below
            // from dividing by zero.
            if (num == num2)
            {
                hue = 0.0;
            }
            else if (num == R)
            {
                // Adding 360 before the modulo keeps a negative result in range, e.g.
                // R=255,G=0,B=128 gives -30.1+360 = 329.9.
                hue = (((((G / 255.0) - (B / 255.0)) / ((num / 255.0) - (num2 / 255.0))) * 60.0) + 360.0) % 360.0;
            }
            else if (num == G)
            {
                hue = ((((B / 255.0) - (R / 255.0)) / ((num / 255.0) - (num2 / 255.0))) * 60.0) + 120.0;
            }
            else if (num == B)
            {
                hue = ((((R / 255.0) - (G / 255.0)) / ((num / 255.0) - (num2 / 255.0))) * 60.0) + 240.0;
            }
            // Black has max 0, so saturation is forced to 0 to avoid dividing by zero.
            saturation = (num == 0) ? 0.0 : (1.0 - ((1.0 * num2) / num));
            value = num / 255.0;
        }

        public static Color ColorFromHSV(double hue, double saturation, double value)
        {
            // The 60-degree sector picks which channel is max, min or ramping; hue 360 wraps to
            // sector 0 through the modulo.
            int num = Convert.ToInt32(Math.Floor((double) (hue / 60.0))) % 6;
            // Fraction within the sector, e.g. hue 90 gives sector 1 and fraction 0.5.
            double num2 = (hue / 60.0) - Math.Floor((double) (hue / 60.0));
            value *= 255.0;
            int num3 = Convert.ToInt32(value);
            int num4 = Convert.ToInt32((double) (value * (1.0 - saturation)));
            int num5 = Convert.ToInt32((double) (value * (1.0 - (num2 * saturation))));
            int num6 = Convert.ToInt32((double) (value * (1.0 - ((1.0 - num2) * saturation))));
            if (num == 0)
            {
                return Color.FromArgb(num3, num6, num4);
            }
            if (num == 1)
            {
                return Color.FromArgb(num5, num3, num4);
            }
            if (num == 2)
            {
                return Color.FromArgb(num4, num3, num6);
            }
            if (num == 3)
            {
                return Color.FromArgb(num4, num5, num3);
            }
            if (num == 4)
            {
                return Color.FromArgb(num6, num4, num3);
            }
            return Color.FromArgb(num3, num4, num5);
        }
    }
}
