/*
 * Converts 0–255 RGB components to hue, saturation and value, and back. Hue is in degrees and
 * saturation and value are fractions from 0 to 1. ColorToHSV hands its results back through out
 * parameters that ColorFromHSV accepts, though a round trip can differ by rounding.
 */
namespace Braroren.Framework.Types
{
    using System;
    using System.Drawing;

    public static class RGBHSVConverter
    {
        public static void ColorToHSV(int R, int G, int B, out double hue, out double saturation, out double value)
        {
            int max = Math.Max(R, Math.Max(G, B));
            int min = Math.Min(R, Math.Min(G, B));
            hue = 0.0;
            // Equal components are gray, and hue is set to 0, which also avoids a zero divisor
            // below.
            if (max == min)
            {
                hue = 0.0;
            }
            else if (max == R)
            {
                // For R=255, G=128, B=0 this gives about 30.1 degrees. Adding 360 and taking the
                // modulo folds negative results, where B exceeds G, back into the 0–360 range.
                hue = (((((G / 255.0) - (B / 255.0)) / ((max / 255.0) - (min / 255.0))) * 60.0) + 360.0) % 360.0;
            }
            else if (max == G)
            {
                hue = ((((B / 255.0) - (R / 255.0)) / ((max / 255.0) - (min / 255.0))) * 60.0) + 120.0;
            }
            else if (max == B)
            {
                hue = ((((R / 255.0) - (G / 255.0)) / ((max / 255.0) - (min / 255.0))) * 60.0) + 240.0;
            }
            // Black, where max is 0, gets saturation 0 so that nothing is divided by zero.
            saturation = (max == 0) ? 0.0 : (1.0 - ((1.0 * min) / max));
            value = max / 255.0;
        }

        public static Color ColorFromHSV(double hue, double saturation, double value)
        {
            int sector = Convert.ToInt32(Math.Floor((double) (hue / 60.0))) % 6;
            double fraction = (hue / 60.0) - Math.Floor((double) (hue / 60.0));
            value *= 255.0;
            // Convert.ToInt32 rounds halves to even. Components outside 0–255 make Color.FromArgb
            // throw.
            int highest = Convert.ToInt32(value);
            int lowest = Convert.ToInt32((double) (value * (1.0 - saturation)));
            int falling = Convert.ToInt32((double) (value * (1.0 - (fraction * saturation))));
            int rising = Convert.ToInt32((double) (value * (1.0 - ((1.0 - fraction) * saturation))));
            // For hue 30, saturation 1 and value 1, rising is 127.5, which rounds to 128, so the
            // result is (255, 128, 0).
            if (sector == 0)
            {
                return Color.FromArgb(highest, rising, lowest);
            }
            if (sector == 1)
            {
                return Color.FromArgb(falling, highest, lowest);
            }
            if (sector == 2)
            {
                return Color.FromArgb(lowest, highest, rising);
            }
            if (sector == 3)
            {
                return Color.FromArgb(lowest, falling, highest);
            }
            if (sector == 4)
            {
                return Color.FromArgb(rising, lowest, highest);
            }
            return Color.FromArgb(highest, lowest, falling);
        }
    }
}
