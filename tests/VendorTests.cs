/*
 * Checks shared helpers: registry values read back with defaults, text quoted for DataTable
 * filters, integer, number and date parsing against Convert, and the date-to-double conversion.
 */
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using KS.Common;
using Microsoft.Win32;
using Xunit;

namespace InterReg.Tests
{
    public class VendorTests
    {
        [Fact]
        public void RegistryValueRoundTripsAndAMissingValueGivesTheDefault()
        {
            string section = @"Software\InterRegTests\Vendor" + Guid.NewGuid().ToString("N");
            try
            {
                // Setting value in the initializer writes it, so these two objects exist only to
                // store Precision and MRU01.
                new KSRegistry { RegTree = KSRegistry.RegTrees.CurrentUser, sectionKey = section, valueKey = "Precision", value = 256 };
                new KSRegistry { RegTree = KSRegistry.RegTrees.CurrentUser, sectionKey = section, valueKey = "MRU01", value = @"C:\a.xml" };

                // Reads follow valueKey and sectionKey as they change, and a missing value or
                // section returns defaultValue.
                var r = new KSRegistry { RegTree = KSRegistry.RegTrees.CurrentUser, sectionKey = section, valueKey = "Precision", defaultValue = 128 };
                Assert.Equal(256, Strings.GetSafeInteger(r.value, 128));
                r.valueKey = "MRU01";
                Assert.Equal(@"C:\a.xml", r.value);
                r.valueKey = "MRU02";
                r.defaultValue = "";
                Assert.Equal("", r.value);
                r.sectionKey = section + @"\Missing";
                Assert.Equal("", r.value);
            }
            finally
            {
                // false means no error if the key was never created.
                Registry.CurrentUser.DeleteSubKeyTree(section, false);
            }
        }

        [Fact]
        public void ConvertNullSQLQuotesATextForDataTableSelect()
        {
            var dt = new DataTable();
            dt.Columns.Add("Description", typeof(string));
            // The parts "O" and "Brien" must not match, so the quote inside the name has to be
            // escaped in the filter.
            dt.Rows.Add("O'Brien");
            dt.Rows.Add("O");
            dt.Rows.Add("Brien");

            DataRow[] rows = dt.Select("Description=" + Strings.ConvertNullSQL("O'Brien"));
            Assert.Single(rows);
            Assert.Equal("O'Brien", rows[0]["Description"]);
        }

        [Fact]
        public void GetSafeIntegerFallsBackOnNullAndText()
        {
            // Null and non-numeric text give the fallback, while integers and numeric strings give
            // their own value.
            Assert.Equal(128, Strings.GetSafeInteger(null, 128));
            Assert.Equal(256, Strings.GetSafeInteger(256, 128));
            Assert.Equal(9, Strings.GetSafeInteger("9", 128));
            Assert.Equal(128, Strings.GetSafeInteger("abc", 128));
        }

        [Fact]
        public void IsNumericAndIsDateAgreeWithConvert()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            string[] texts = { "1.5", "1,5", "1.000,5", "-2e3", " 7 ", "", "abc", "12/31/2014", "31.12.2014", "2014-03-01 12:30" };
            try
            {
                foreach (string culture in new[] { "en-US", "de-DE" })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                    foreach (string s in texts)
                    {
                        // Each text must count as numeric, or as a date, exactly when Convert
                        // parses it in the current culture, and the string extension must agree
                        // with Strings.IsNumeric.
                        Assert.Equal(Converts(() => Convert.ToDouble(s)), Strings.IsNumeric(s));
                        Assert.Equal(Converts(() => Convert.ToDateTime(s)), Strings.IsDate(s));
                        Assert.Equal(Strings.IsNumeric(s), s.IsNumeric());
                    }
                }
            }
            finally
            {
                // The thread culture is restored even on failure, so later tests see the original.
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        /// <summary>
        /// Only FormatException counts as not parsing; any other exception fails the test.
        /// </summary>
        private static bool Converts(Action convert)
        {
            try
            {
                convert();
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        [Fact]
        public void DateDoubleRoundTrip()
        {
            var d = new DateTime(2014, 3, 1, 12, 30, 0);
            double x = clsDoubleConvert.Date2Double(d);
            Assert.Equal(d, clsDoubleConvert.Double2Date(x));
            Assert.Equal(d, clsDoubleConvert.Double2Date(new Real(x)));
            // Later dates give larger doubles, and both the double and the Real form convert back
            // exactly.
            Assert.True(clsDoubleConvert.Date2Double(d.AddDays(1)) > x);
        }
    }
}
