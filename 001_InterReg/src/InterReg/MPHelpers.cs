using System;

namespace InterReg
{
    public static class MPHelpers
    {
        // Rundet eine Zahl auf bestimmte Anzahl signifikanter Stellen

        public static double RoundSignificant(double d)
        {
            return RoundSignificant( d, Program.RoundResultsDigits);
        }

        // Rundet eine Zahl auf bestimmte Anzahl signifikanter Stellen

        public static double RoundSignificant(Real d)
        {
            return RoundSignificant(d.DoubleValue, Program.RoundResultsDigits);
        }

        // Rundet eine Zahl auf bestimmte Anzahl signifikanter Stellen

        public static double RoundSignificant(Real d, int precision)
        {
            return RoundSignificant(d.DoubleValue, precision);
        }

        // Rundet eine Zahl auf bestimmte Anzahl signifikanter Stellen

        public static double RoundSignificant(double d, int precision)
        {
            // base10 is the number of integer digits. For 1234.5 with 9 digits, base10 is 4 and 5
            // decimals are kept. For 0.00123, base10 is -1 and 10 decimals are kept.
            int base10 = (int)(Math.Log10(Math.Abs(d)) + 1);
            int digits = precision - base10;
            // At least one decimal place is kept, so large values keep all of their integer
            // digits.
            if (digits < 1)
            {
                digits = 1;
            }

            // Math.Round accepts at most 15 decimals and throws above that.
            if (digits > 15)
            {
                digits = 15;
            }

            // For values below 1, base10 is zero or negative, so the decimal count is capped at
            // the requested precision.
            if (digits > precision)
            {
                digits = precision;
            }

            return Math.Round(d, digits);
        }

        // Prozedur bedeutung: übernimmt Präzision und gibt als string zurück

        public static string RealToString(Real r)
        {
            // The number of digits comes from the user's RoundResultsDigits setting.
            return r.ToString(Program.RoundResultsDigits);
        }

    }
}
