/*
 * Fits an Akima spline to the loaded points, leaving the coefficients unset when there are fewer
 * than three rows, so FX returns 0.
 */
using System;

namespace InterReg
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Spline_Akima:SplineBase
    {
        public override void Init(System.Data.DataTable DT, int ListID)
        {
            base.Init(DT, ListID);

            GraphSubType = GraphSubTypes.gstAkima;
            if (rowcount < 3) return;

            interlib.spline3.buildakimaspline(pointsX, pointsY, pointsX.Length, ref m_Coefficients);
        }
    }
}
