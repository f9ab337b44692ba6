/*
 * Loads one list's points from a DataTable into parallel X and Y arrays, and evaluates a fitted
 * spline at a given X. Init must run before FX. Subclasses call base.Init and then build
 * m_Coefficients from pointsX and pointsY, and until they do, FX returns 0. Date X values are
 * turned into doubles so that every spline works on numbers.
 */
using System;

namespace InterReg
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class SplineBase : GraphBase
    {
        public Real XMin { get; set; }
        
        public Real XMax { get; set; }

        public bool DrawExtrapolate { get; set; }

        public SplineBase() {
            XMin = 0.0;
            XMax = 0.0;
            DrawExtrapolate = false;
            GraphColor = System.Drawing.Color.Green;
            GraphType = GraphTypes.gtInterpolation;
        }

        public override void Init(System.Data.DataTable DT, int listID)
        {
            base.Init(DT, listID);
            // XMin and XMax come from the point editor control for this list, not from the rows
            // read below.
            XMin = Program.fMainForm.ucPointEdit1.MinX(ListID);
            XMax = Program.fMainForm.ucPointEdit1.MaxX(ListID);

            // Only rows whose ListID matches are kept. The arrays are sized to that count, so they
            // are empty when no row matches.
            System.Data.DataRow[] rows = DT.Select("ListID=" + ListID.ToString());
            rowcount = rows.Length;

            pointsX = new Real[rowcount];
            pointsY = new Real[rowcount];
            
            if (XAxisDataType == AxisDataTypes.axDateTime)
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    System.Data.DataRow row = rows[i];
                    // On a date axis the X cell is unboxed as a DateTime and converted. Y is
                    // always unboxed as a double.
                    pointsX[i] = KS.Common.clsDoubleConvert.Date2Double((DateTime)row["X"]);
                    pointsY[i] = (double)row["Y"];
                }
            }
            else
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    System.Data.DataRow row = rows[i];
                    pointsX[i] = (double)row["X"];
                    pointsY[i] = (double)row["Y"];
                }
            }

        }

        public override Real FX(Real X)
        {
            // A null value means no spline was built, for example because a subclass saw fewer
            // than three rows.
            if (m_Coefficients == null) return 0.0;

            return interlib.spline3.splineinterpolation(ref m_Coefficients, X);
        }
    }
}
