/*
 * Four Replace overloads that substitute every non-overlapping occurrence of a string or
 * character, left to right, with a string, a character or nothing. A null source, or one without a
 * match, is returned as the same instance. Otherwise the result is built in a StringBuilder from
 * the char array, copying the gaps between matches and finally the tail.
 */
using System;
using System.Text;

namespace Welriria.MathParser
{
    public sealed class StrUtil
    {
        /// <summary>
        /// E.g. Replace("aaa", "aa", "b") gives "ba": the match at 0 is replaced, and the search
        /// resumes at 2, where no match remains.
        /// </summary>
        public static string Replace(string src, string from, string to)
        {
            if (src != null)
            {
                int i = src.IndexOf(from);
                if (i != (-1))
                {
                    char[] cc = src.ToCharArray();
                    StringBuilder sb = new StringBuilder(cc.Length);
                    int start = 0;
                    int len = from.Length;
                    do
                    {
                        sb.Append(cc, start, i - start);
                        sb.Append(to);
                        // Searching resumes after the match, so replaced text is never searched
                        // again and matches cannot overlap.
                        start = i + len;
                    } while ((i = src.IndexOf(from, start)) != (-1));
                    // Copies whatever follows the last match.
                    sb.Append(cc, start, cc.Length - start);
                    return sb.ToString();
                }
            }
            return src;
        }

        /// <summary>
        /// Removes every occurrence of the character; e.g. Replace("1 000 000", ' ') gives
        /// "1000000".
        /// </summary>
        public static string Replace(string src, char from)
        {
            if (src != null)
            {
                int i = src.IndexOf(from);
                if (i != (-1))
                {
                    char[] cc = src.ToCharArray();
                    StringBuilder sb = new StringBuilder(cc.Length);
                    int start = 0;
                    do
                    {
                        sb.Append(cc, start, i - start);
                        start = i + 1;
                    } while ((i = src.IndexOf(from, start)) != (-1));
                    sb.Append(cc, start, cc.Length - start);
                    return sb.ToString();
                }
            }
            return src;
        }

        /// <summary>
        /// Works like the string overload but inserts a single character per match, e.g. "::" to
        /// ';' turns "a::b" into "a;b".
        /// </summary>
        public static string Replace(string src, string from, char to)
        {
            if (src != null)
            {
                int i = src.IndexOf(from);
                if (i != (-1))
                {
                    char[] cc = src.ToCharArray();
                    StringBuilder sb = new StringBuilder(cc.Length);
                    int start = 0;
                    int len = from.Length;
                    do
                    {
                        sb.Append(cc, start, i - start);
                        sb.Append(to);
                        start = i + len;
                    } while ((i = src.IndexOf(from, start)) != (-1));
                    sb.Append(cc, start, cc.Length - start);
                    return sb.ToString();
                }
            }
            return src;
        }

        /// <summary>
        /// Replaces each occurrence of one character with a string, e.g. '-' to "--" turns "a-b"
        /// into "a--b".
        /// </summary>
        public static string Replace(string src, char from, string to)
        {
            if (src != null)
            {
                int i = src.IndexOf(from);
                if (i != (-1))
                {
                    char[] cc = src.ToCharArray();
                    StringBuilder sb = new StringBuilder(cc.Length);
                    int start = 0;
                    do
                    {
                        sb.Append(cc, start, i - start);
                        sb.Append(to);
                        start = i + 1;
                    } while ((i = src.IndexOf(from, start)) != (-1));
                    sb.Append(cc, start, cc.Length - start);
                    return sb.ToString();
                }
            }
            return src;
        }
    }
}
