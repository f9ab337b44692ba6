using System;
using InterReg;
using Xunit;

namespace InterReg.Tests
{
    public class NumericsTests
    {
        static bool Near(Real a, double b, double tol = 1e-9)
        {
            return Real.Abs(a - b) < tol;
        }

        static Real[] R(params double[] v)
        {
            return Array.ConvertAll(v, d => new Real(d));
        }

        [Fact]
        public void PearsonOfALineAndSpearmanOfAMonotoneCurveAreOne()
        {
            Real[] x = R(-2, 0, 1, 3, 7);
            Real[] line = R(-7, -1, 2, 8, 20);
            Real[] curve = R(Math.Exp(-2), 1, Math.Exp(1), Math.Exp(3), Math.Exp(7));
            var c = new correlation();
            Assert.True(Near(c.pearsoncorrelation(ref x, ref line, 5), 1));
            Assert.True(Near(c.spearmanrankcorrelation(x, curve, 5), 1));
        }

        [Fact]
        public void MomentsOfOneToFive()
        {
            Real mean = 0, variance = 0, stddev = 0, skewness = 0, kurtosis = 0;
            descriptivestatistics.calculatemoments(R(1, 2, 3, 4, 5), 5, ref mean, ref variance, ref stddev, ref skewness, ref kurtosis);
            Assert.True(Near(mean, 3) && Near(variance, 2.5) && Near(skewness, 0));
        }

        [Fact]
        public void SplinesPassThroughTheirKnots()
        {
            // Given out of order; the builders sort by X.
            Real[] x = R(2, 0, 5, 1, 3);
            Real[] y = R(4, 1, -2, 3, 0);
            Real[] cubic = null, akima = null, linear = null;
            interlib.spline3.buildcubicspline(x, y, 5, 2, 0, 2, 0, ref cubic);
            interlib.spline3.buildakimaspline(x, y, 5, ref akima);
            interlib.spline3.buildlinearspline(x, y, 5, ref linear);
            for (int i = 0; i < 5; i++)
                foreach (Real[] c in new[] { cubic, akima, linear })
                {
                    Real[] table = c;
                    Assert.True(Near(interlib.spline3.splineinterpolation(ref table, x[i]), (double)y[i]));
                }
        }

        [Fact]
        public void HeapsortpointsKeepsEachPairTogether()
        {
            Real[] x = R(3, 1, 4, 1.5, 9, 2, 6);
            Real[] y = R(30, 10, 40, 15, 90, 20, 60);
            interlib.spline3.heapsortpoints(ref x, ref y, 7);
            for (int i = 0; i < 7; i++)
            {
                Assert.True(y[i] == x[i] * 10);
                if (i > 0) Assert.True(x[i - 1] < x[i]);
            }
        }
    }
}
