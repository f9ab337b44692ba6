/*
 * Returns the Pearson correlation of the loaded X and Y points over rowcount rows as a single
 * result, or 0 without setting HasResult when there are no rows.
 */
using InterReg.Properties;
using System;
using System.ComponentModel;

namespace InterReg
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Correl_Pearson : CalculateSingleResultBase
    {
        public override Real CalcResult()
        {
            if (rowcount < 1) return 0;
            HasResult = true;
            Real Correlation = 0;
            Correlation = correlation.pearsoncorrelation(ref pointsX, ref pointsY, rowcount);
            return Correlation;
        }
    }
}
