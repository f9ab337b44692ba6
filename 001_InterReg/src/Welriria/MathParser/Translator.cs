/*
 * Looks up message texts in a Hashtable by key. A missing key, a null value or a non-string value
 * falls back to the key itself. The overloads with parameters fill {0} and {1} through
 * string.Format.
 */
using System;
using System.Collections;

namespace Welriria.MathParser
{
    class Translator
    {
        public Hashtable res;

        public Translator(Hashtable strings)
        {
            this.res = strings;
        }

        /// <summary>
        /// Liefert die übersetzte Zeichenfolgen für einen Schlüssel.
        /// </summary>
        /// <param name="key">Der Schlüssel der gesuchten Zeichenfolge.</param>
        /// <returns>Übersetzte Zeichenfolge</returns>
        public string getMessage(string key)
        {
            try
            {
                // A non-string value fails the cast, and a null key makes the Hashtable throw;
                // both land in the catch and return the key.
                string s = (string)res[key];
                if (s == null) s = key;
                return s;
            }
            catch (Exception)
            {
                return key;
            }
        }

        public string getMessage(string key, string param)
        {
            string s = getMessage(key);
            // E.g. "Unknown {0}" with "sin" gives "Unknown sin". A text without {0} silently drops
            // the parameter.
            return string.Format(s, new object[] { param });
        }

        public string getMessage(string key, string param0, string param1)
        {
            string s = getMessage(key);
            return string.Format(s, new object[] { param0, param1 });
        }


    }

}
