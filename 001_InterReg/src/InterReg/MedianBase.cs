/*
 * Finds the median of the X values of one data list, together with a Y value to draw it at. Init
 * copies the rows whose ListID matches into pointsX and pointsY, turning dates into doubles, and
 * then calls CalcMedian. CalcMedian sorts the arrays and reads the middle entries. FX returns the
 * median for every X, and FXTherm prints it as a number or a date.
 */
using System;
using System.ComponentModel;
using System.Data;
using interlib;

using InterReg.Properties;
namespace InterReg
{
    // Base class for plotted Medians

    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))] 
    public class MedianBase : GraphBase
    {

        // ' ___________________________________________________ class declarations

        // Median of the plotted values
        public Real Median { get; set; } = new Real("0.0");

        // Y value thought the average, the median is plotted
        public Real MedianY { get; set; } = new Real("0.0");

        public MedianBase()
        {
            Median = new Real("0.0");
            MedianY = new Real("0.0");
            GraphType = GraphTypes.gtStatsMean;
            GraphSubType = GraphSubTypes.gstMedian;
        }

        public override void Init(DataTable DT, int listID)
        {
            base.Init(DT, listID);
            // A median graph has no formula to evaluate, so evaluation is switched off.
            CanEvaluate = false;
            DataRow r;

            // Only rows of this graph's list are taken. rowcount sizes both arrays, so index i
            // holds the X and Y of the same row.
            DataRow[] rows = DT.Select("ListID=" + ListID.ToString());
            rowcount = rows.Length;
            pointsX = new Real[rowcount];
            pointsY = new Real[rowcount];


            if (XAxisDataType == AxisDataTypes.axDateTime)
            {
                for (int i = 0, loopTo = rows.Length - 1; i <= loopTo; i++)
                {
                    r = rows[i];
                    pointsX[i] = new Real(clsDoubleConvert.Date2Double((System.DateTime)r["X"]));
                    pointsY[i] = new Real((double)r["Y"]);
                }
            }
            else
            {
                for (int i = 0, loopTo1 = rows.Length - 1; i <= loopTo1; i++)
                {
                    r = rows[i];
                    pointsX[i] = new Real((double)r["X"]);
                    pointsY[i] = new Real((double)r["Y"]);
                }
            }

            CalcMedian();
        }

        // Funktion berechnet Median
        public Real CalcMedian()
        {

            // With no rows, the Median and MedianY properties keep their earlier values and
            // HasResult is not set.
            if (rowcount < 1)
                return new Real("0.0");

            HasResult = true;

            // A single point is its own median.
            if (rowcount == 1)
            {
                Median = pointsX[0];
                MedianY = pointsY[0];
                return Median;
            }

            // The middle positions below are read only after this call has processed both arrays.
            spline3.heapsortpoints(ref pointsX, ref pointsY, pointsX.Length);

            // k is the lower middle index. Five rows give k = 1, so index 2 is the median. Four
            // rows also give k = 1, so indexes 1 and 2 are averaged.
            int k = (int)Math.Floor(rowcount / 2d) - 1;
            if (rowcount % 2 != 0)
            {
                Median = pointsX[k + 1];
                MedianY = pointsY[k + 1];
            }
            else
            {
                Median = (pointsX[k] + pointsX[k + 1]) / 2;
                // For an even count, the median X is the mean of the two middle X values, while
                // the plotted Y is the larger of their two Y values. For example, Y values 3 and 7
                // give 7.
                MedianY = Real.Max(pointsY[k], pointsY[k + 1]);
            }

            return Median;
        }

        public override Real FX(Real X)
        {
            // The argument is ignored, so every X maps to the median.
            return Median;
        }

        // F(X) therm e.g: "Median: 3,5"
        public override string FXTherm()
        {
            if (XAxisDataType == AxisDataTypes.axNumeric)
            {
                // On numeric axes the median is rounded to Program.RoundResultsDigits significant
                // digits before StringFormatX is applied.
                return "Median: " + MPHelpers.RoundSignificant(Median.DoubleValue).ToString(StringFormatX);
            }
            else
            {
                System.DateTime d1;
                d1 = clsDoubleConvert.Double2Date(Median.DoubleValue);
                return "Median: " + d1.ToString(StringFormatX);
            }
        }


    }

}
