// Stand-in for PresentationCore's System.Windows.Media.Color and ColorConverter under Mono:
// parses "#rrggbb" and "#aarrggbb".
namespace System.Windows.Media
{
    using System.Globalization;

    public struct Color
    {
        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }
    }

    public class ColorConverter
    {
        public static object ConvertFromString(string value)
        {
            // Only #rrggbb and #aarrggbb parse here; WPF also accepts named colours and #rgb and
            // #argb.
            if (value == null || (value.Length != 7 && value.Length != 9) || value[0] != '#')
            {
                throw new FormatException("Token is not valid: " + value);
            }

            uint argb = uint.Parse(value.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (value.Length == 7)
            {
                argb |= 0xff000000;
            }

            return new Color { A = (byte)(argb >> 24), R = (byte)(argb >> 16), G = (byte)(argb >> 8), B = (byte)argb };
        }
    }
}
