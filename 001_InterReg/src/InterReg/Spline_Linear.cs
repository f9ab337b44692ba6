/*
 * Fits a piecewise-linear spline through the loaded points, but skips building it when there are
 * fewer than three rows, so FX returns 0.
 */
using System;

namespace InterReg
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Spline_Linear : SplineBase
    {
        public override void Init(System.Data.DataTable DT, int ListID)
        {
            base.Init(DT, ListID);

            GraphSubType = GraphSubTypes.gstLinear;
            if (rowcount < 3) return;
          
            interlib.spline3.buildlinearspline(pointsX, pointsY, pointsX.Length, ref m_Coefficients);
        }
    }
}
