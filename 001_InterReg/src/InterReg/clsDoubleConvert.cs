using System;

namespace InterReg
{
    /// <summary>
    /// The date conversion of KS.Common for the graph classes and dialogs, which also pass the
    /// x values of points as Real. Being in the InterReg namespace it is reached without a using.
    /// </summary>
    public static class clsDoubleConvert
    {
        public static double Date2Double(DateTime d)
        {
            return KS.Common.clsDoubleConvert.Date2Double(d);
        }

        public static DateTime Double2Date(double d)
        {
            return KS.Common.clsDoubleConvert.Double2Date(d);
        }

        public static DateTime Double2Date(Real d)
        {
            return KS.Common.clsDoubleConvert.Double2Date(d.DoubleValue);
        }
    }
}
