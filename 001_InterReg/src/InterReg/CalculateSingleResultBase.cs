using System;
using System.ComponentModel;
using System.Data;

namespace InterReg
{
    /// <summary>
    /// Base of the results that are one set of numbers rather than a curve (correlations,
    /// moments). Init loads the list's points 0-based and calls CalcResult.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CalculateSingleResultBase : GraphBase
    {
        /// <summary>
        /// Value CalcResult returned at the last Init.
        /// </summary>
        public Real Result { get; set; }

        public CalculateSingleResultBase()
        {
            Result = 0;
            CanEvaluate = false;
        }

        public override void Init(DataTable DT, int listID)
        {
            base.Init(DT, listID);

            DataRow[] rows = DT.Select("ListID=" + ListID.ToString());
            rowcount = rows.Length;
            pointsX = new Real[rowcount];
            pointsY = new Real[rowcount];
            for (int i = 0; i < rows.Length; i++)
            {
                if (XAxisDataType == AxisDataTypes.axDateTime)
                    pointsX[i] = clsDoubleConvert.Date2Double((DateTime)rows[i]["X"]);
                else
                    pointsX[i] = (double)rows[i]["X"];
                pointsY[i] = (double)rows[i]["Y"];
            }

            Result = CalcResult();
        }

        public virtual Real CalcResult()
        {
            return (Real)0;
        }
    }
}
