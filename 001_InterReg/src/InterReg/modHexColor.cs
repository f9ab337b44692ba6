using System;
using System.Drawing;
using System.Globalization;

namespace InterReg
{
    /// <summary>
    /// Colours of point lists and graphs are kept as hex text ("#AARRGGBB") in the DataSet.
    /// </summary>
    public static class modHexColor
    {
        public static string Color2Hex(Color c)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", c.A, c.R, c.G, c.B);
        }

        /// <summary>
        /// Reads "#RRGGBB" or "#AARRGGBB" (the "#" may be left out); anything else gives fallback.
        /// </summary>
        public static Color Hex2Color(string hex, Color fallback)
        {
            if (string.IsNullOrEmpty(hex)) return fallback;
            string s = hex.Trim().TrimStart('#');
            int argb;
            if ((s.Length != 6 && s.Length != 8) || !int.TryParse(s, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out argb))
                return fallback;
            if (s.Length == 6) argb = unchecked((int)0xFF000000) | argb;
            return Color.FromArgb(argb);
        }
    }
}
