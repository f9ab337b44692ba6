/*
 * Computes the area under FX between MinX.X and MaxX.X with a Romberg routine, stores it in Result
 * and formats it for display. Init runs the base setup and then CalcIntegral, so FXTherm shows the
 * value of the last calculation that got past the range checks. For a date X axis the area is
 * scaled according to StepSize.
 */
using System;
using System.Data;
using System.ComponentModel;


using InterReg.Properties;
namespace InterReg
{


    // Romberg valuation for integrals of the specified f(x) (AP version)

    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))] 
    public class Integral_Romberg : IntegralBase
    {

        /// <summary>
        /// Holds the last computed area for FXTherm to print. The early returns in CalcIntegral
        /// leave it unchanged.
        /// </summary>
        private Real Result = new Real(0);

        public Integral_Romberg()
        {
            GraphSubType = GraphSubTypes.gstRomberg;
        }

        public override void Init(DataTable DT, int listID)
        {
            base.Init(DT, listID);
            // Computing right after base.Init means Result is ready before FXTherm is asked for
            // text.
            CalcIntegral();
        }


        public override Real CalcIntegral()
        {

            // Missing bounds, or a range that is empty or reversed, give 0 without touching
            // Result. For example, MinX.X = 5 and MaxX.X = 5 returns 0.
            if (MinX == null || MaxX == null)
                return new Real(0);

            if (MaxX.X <= MinX.X)
                return new Real(0);

            romberg cRomberg = new romberg();
            cRomberg.FX = FX;

            // Abs() keeps only the magnitude, so an area lying below the X axis is reported as a
            // positive number.
            Result = cRomberg.computeAreaRomberg(MinX.X, MaxX.X, new Real("1.0E-8"), 10, 100).Abs();


            if (XAxisDataType == AxisDataTypes.axDateTime)
            {
                System.DateTime d1;
                System.DateTime d2;
                Real dbl;

                d1 = clsDoubleConvert.Double2Date(MaxX.X.DoubleValue);
                d2 = clsDoubleConvert.Double2Date(MinX.X.DoubleValue);
                dbl = MaxX.X - MinX.X;

                TimeSpan ts;
                ts = d1.Subtract(d2);

                // Day and None keep the area as computed. Year divides it by 365 and Month by 30,
                // so an area of 730 becomes 2 for Year and about 24.33 for Month.
                switch (StepSize)
                {
                    case StepSizes.None:
                    case StepSizes.Day:
                        {
                            break;
                        }

                    case StepSizes.Year:
                        {
                            Result = Result / 365;
                            break;
                        }

                    case StepSizes.Month:
                        {
                            Result = Result / 30;
                            break;
                        }
                }
            }

            return Result;
        }

        // F(X) userdefined therm
        public override string FXTherm()
        {
            string strStart = "";
            string strEnd = "";
            string strDat = "";

            if (XAxisDataType == AxisDataTypes.axDateTime)
            {
                System.DateTime d1;
                System.DateTime d2;
                d2 = clsDoubleConvert.Double2Date(MinX.X.DoubleValue);
                strStart = d2.ToString(StringFormatX);
                d1 = clsDoubleConvert.Double2Date(MaxX.X.DoubleValue);
                strEnd = d1.ToString(StringFormatX);
            }
            else
            {
                strStart = MinX.X.DoubleValue.ToString(StringFormatX);
                strEnd = MaxX.X.DoubleValue.ToString(StringFormatX);
            }

            strDat = MPHelpers.RealToString(Result);
            return "Integral [" + strStart + ", " + strEnd + "] = " + strDat;

        }


    }

}
