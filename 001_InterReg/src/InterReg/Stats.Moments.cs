/*
 * Computes the mean, variance, standard deviation, skewness and kurtosis of the Y values and
 * exposes them through read-only properties.
 */
using InterReg.Properties;
using System;
using System.ComponentModel;

namespace InterReg
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Stats_Moments : CalculateSingleResultBase
    {
        public Real Mean { get { return m_mean; } }
        public Real Variance { get { return m_variance; } }
        public Real Skewness { get { return m_skewness; } }
        public Real Kurtosis { get { return m_kurtosis; } }
        public Real StandardDeviation { get { return m_stddev; } }

        private Real m_mean = 0;
        private Real m_variance=0;
        private Real m_skewness=0;
        private Real m_kurtosis=0;
        private Real m_stddev=0;

        public override Real CalcResult()
        {
            // With no rows it returns 0 and keeps the moments from the previous run.
            if (rowcount < 1) return 0;
            HasResult = true;
            // The moments are zeroed first so no value from an earlier run lingers.
            m_mean = 0;
            m_variance = 0;
            m_skewness = 0;
            m_kurtosis = 0;
            m_stddev = 0;

            // The sample count passed is the full length of pointsY, not rowcount.
            descriptivestatistics.calculatemoments(pointsY, pointsY.Length,
                ref m_mean, ref m_variance, ref m_stddev, ref m_skewness, ref m_kurtosis);
            // The return value only flags that the moments were computed.
            return 1;
        }
    }
}
