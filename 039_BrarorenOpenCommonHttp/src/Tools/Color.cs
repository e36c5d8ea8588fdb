/*
 * Converts between a packed int colour and hex text: ToString writes six hex digits for red, green
 * and blue, and Parse reads RRGGBB or AARRGGBB, with or without a leading #.
 */
namespace Braroren.Open.Common.Http.Tools
{
    using System;
    using System.Globalization;

    internal class Color
    {
        public static string ToString(int color)
        {
            // Each channel is masked and shifted down to one byte, and alpha is dropped, so
            // 0x80336699 prints as 336699.
            int red = (byte)((color & 0x00FF0000) >> 16);
            int green = (byte)((color & 0x0000FF00) >> 8);
            int blue = (byte)(color & 0x000000FF);
            return string.Format("{0:X2}{1:X2}{2:X2}", red, green, blue);
        }

        public static int Parse(string color)
        {
            // Input of the wrong length returns 0 instead of throwing, but invalid hex digits
            // still throw from byte.Parse.
            if ((color == null) || (color.Length < 6) || (color.Length > 9))
            {
                return 0;
            }
            if (color.StartsWith("#"))
            {
                // With a leading # the total length must be odd, as in #RRGGBB (7) or #AARRGGBB
                // (9).
                if ((color.Length) % 2 == 0)
                    return 0;
            }
            color = color.StartsWith("#") ? color.Remove(0, 1) : color;
            // increment 0 means alpha is present at offset 0; otherwise red, green and blue are
            // read from offsets 0, 2 and 4, and alpha defaults to 0xFF.
            int increment = color.Length == 8 ? 0 : 2;
            byte alpha = increment == 0 ? byte.Parse(color.Substring(0, 2), NumberStyles.HexNumber) : (byte)0xFF;
            byte red = byte.Parse(color.Substring(2 - increment, 2), NumberStyles.HexNumber);
            byte green = byte.Parse(color.Substring(4 - increment, 2), NumberStyles.HexNumber);
            byte blue = byte.Parse(color.Substring(6 - increment, 2), NumberStyles.HexNumber);
            // An alpha of 0x80 or more sets the sign bit, so opaque colours come back negative;
            // for example, FFFFFF gives -1.
            return (alpha << 24) | (red << 16) | (green << 8) | blue;
        }
    }
}
