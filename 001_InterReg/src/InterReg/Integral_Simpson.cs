/*
 * Integrates FX between MinX.X and MaxX.X with a Simpson routine and keeps the magnitude in the
 * public Result property. FXTherm then prints that value together with its bounds. Init runs the
 * base setup and the calculation in one step. On a date X axis the area is scaled according to
 * StepSize.
 */
using System;
using System.Data;
using System.ComponentModel;


using InterReg.Properties;
namespace InterReg
{


    // Simpson valuation for integrals of the specified f(x)

    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))] 
    public class Integral_Simpson : IntegralBase
    {

        public Real Result { get; set; } 

        public Integral_Simpson()
        {
            GraphSubType = GraphSubTypes.gstSimpson;
            // Starting at zero lets FXTherm format Result even before any integral has been
            // computed.
            Result = new Real(0);
        }

        public override void Init(DataTable DT, int listID)
        {
            base.Init(DT, listID);
            CalcIntegral();
        }

        public override Real CalcIntegral()
        {

            // Missing or non-increasing bounds return 0 and leave Result at its previous value.
            if (MinX == null || MaxX == null)  return new Real(0);
            if (MaxX.X <= MinX.X) return new Real(0);

            simpsonq sq = new simpsonq();
            sq.FX = FX;

            // The tolerance of 1e-9 and the iteration limit from Program.MaxIter are passed to the
            // Simpson routine. The program's settings helpers keep MaxIter between 10 and 1000000.
            double eps = 0.000000001;
            double maxiter =  Program.MaxIter;

            // Abs() makes the stored area non-negative, whichever side of the axis the curve lies
            // on.
            Result = sq.integralsimpson(MinX.X, MaxX.X, eps, maxiter).Abs();

            if (XAxisDataType == AxisDataTypes.axDateTime)
            {
                DateTime d1;
                DateTime d2;
                Real dbl; 

                d1 = clsDoubleConvert.Double2Date(MaxX.X.DoubleValue);
                d2 = clsDoubleConvert.Double2Date(MinX.X.DoubleValue);
                dbl = MaxX.X - MinX.X;

                TimeSpan ts;
                ts = d1.Subtract(d2);

                // Year divides the area by 365 and Month by 30, while Day and None leave it as it
                // is. For example, an area of 60 reads as 2 for Month.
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
            // Without bounds there is nothing to print, so the text is empty instead of reading
            // MinX.X or MaxX.X.
            if (MinX == null || MaxX == null)
                return "";

            string strStart = "";
            string strEnd = "";
            string strDat = "";
           

            if (XAxisDataType == AxisDataTypes.axDateTime)
            {
                DateTime d1;
                DateTime d2;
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
