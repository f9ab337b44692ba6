/*
 * Fits a cubic spline to the loaded points, passing derivative type 2 with value 0 at both ends.
 * With fewer than three rows no spline is built and FX returns 0.
 */
using System;

namespace InterReg
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Spline_BSpline : SplineBase
    {
        public override void Init(System.Data.DataTable DT, int ListID)
        {
            base.Init(DT, ListID);

            GraphSubType = GraphSubTypes.gstCubic;
            if (rowcount < 3) return;
           
            int DeriviativeType = 2;
            interlib.spline3.buildcubicspline(pointsX, pointsY, pointsX.Length, DeriviativeType, 0, DeriviativeType, 0, ref m_Coefficients);
        }
    }
}
