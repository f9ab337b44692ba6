using System;

namespace KS.Common
{
    /// <summary>
    /// Dates on a numeric axis: a date as an OLE Automation date (days since 30 Dec 1899, the
    /// time of day as the fraction) and back.
    /// </summary>
    public static class clsDoubleConvert
    {
        public static double Date2Double(DateTime d)
        {
            return d.ToOADate();
        }

        public static DateTime Double2Date(double d)
        {
            return DateTime.FromOADate(d);
        }
    }
}
