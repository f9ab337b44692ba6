using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace KS.Common
{
    /// <summary>
    /// VB-style string and value helpers. Positions are 1-based as in VB; numbers and dates are
    /// read in the current culture, as Convert reads them.
    /// </summary>
    public static class Strings
    {
        #region Safe values

        /// <summary>
        /// The value as int (a boxed number or a text such as "12"); def for null, DBNull and
        /// anything that does not convert.
        /// </summary>
        public static int GetSafeInteger(object v, int def)
        {
            if (v == null || v == DBNull.Value)
                return def;
            try
            {
                return Convert.ToInt32(v);
            }
            catch (Exception)
            {
                return def;
            }
        }

        /// <summary>
        /// The value as double in the current culture; def for null, DBNull and anything that
        /// does not convert.
        /// </summary>
        public static double GetSafeDouble(object v, double def)
        {
            if (v == null || v == DBNull.Value)
                return def;
            try
            {
                return Convert.ToDouble(v);
            }
            catch (Exception)
            {
                return def;
            }
        }

        /// <summary>
        /// "" for null and DBNull, otherwise the value's text.
        /// </summary>
        public static string GetSafeString(object v)
        {
            if (v == null || v == DBNull.Value)
                return "";
            return v.ToString();
        }

        #endregion

        #region Tests

        /// <summary>
        /// True if Convert.ToDouble would read the text (current culture).
        /// </summary>
        public static bool IsNumeric(string s)
        {
            double d;
            return s != null && double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d);
        }

        /// <summary>
        /// True if Convert.ToDateTime would read the text (current culture).
        /// </summary>
        public static bool IsDate(string s)
        {
            DateTime d;
            return s != null && DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d);
        }

        #endregion

        #region VB string functions

        /// <summary>
        /// The text padded on the left with '0' to len characters, e.g. "1" -> "01".
        /// </summary>
        public static string LeadingZero(string s, int len)
        {
            return (s ?? "").PadLeft(len, '0');
        }

        /// <summary>
        /// VB Mid(s, start): the rest of the text from the 1-based position start; "" past the end.
        /// </summary>
        public static string StrMid(string s, int start)
        {
            if (s == null || start > s.Length)
                return "";
            return s.Substring(Math.Max(start, 1) - 1);
        }

        /// <summary>
        /// VB InStr(s, find): 1-based position of the first occurrence, 0 if there is none.
        /// </summary>
        public static int InStr(string s, string find)
        {
            if (s == null || find == null)
                return 0;
            return s.IndexOf(find, StringComparison.Ordinal) + 1;
        }

        /// <summary>
        /// A path shortened to at most maxLen characters for display: the start of the path,
        /// "..." and the file name, e.g. "C:\Data\...\points.xml".
        /// </summary>
        public static string ShortenFileName(string path, int maxLen)
        {
            if (path == null || path.Length <= maxLen)
                return path;
            const string dots = "...";
            int sep = path.LastIndexOfAny(new char[] { '\\', '/' });
            string tail = sep < 0 ? path : path.Substring(sep);
            if (tail.Length + dots.Length >= maxLen)
                return dots + path.Substring(path.Length - (maxLen - dots.Length));
            return path.Substring(0, maxLen - dots.Length - tail.Length) + dots + tail;
        }

        #endregion

        #region Files

        /// <summary>
        /// The folder of the program, with a trailing separator if bTrailingSeparator.
        /// </summary>
        public static string ApplicationPath(bool bTrailingSeparator)
        {
            string p = Application.StartupPath;
            if (bTrailingSeparator && !p.EndsWith(Path.DirectorySeparatorChar.ToString()))
                p += Path.DirectorySeparatorChar;
            return p;
        }

        public static bool FileExists(string path)
        {
            return File.Exists(path);
        }

        #endregion

        #region Null values

        /// <summary>
        /// Value for a DataRow column: DBNull for an empty text, otherwise the text.
        /// </summary>
        public static object ConvertNull(string s)
        {
            if (string.IsNullOrEmpty(s))
                return DBNull.Value;
            return s;
        }

        /// <summary>
        /// Literal for an SQL or DataColumn expression: the text in single quotes with quotes
        /// doubled, NULL for an empty text.
        /// </summary>
        public static string ConvertNullSQL(string s)
        {
            if (string.IsNullOrEmpty(s))
                return "NULL";
            return "'" + s.Replace("'", "''") + "'";
        }

        #endregion
    }
}
