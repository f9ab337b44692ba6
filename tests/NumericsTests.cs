/*
 * Exercises the numeric routines: the Levenberg–Marquardt and L-BFGS minimisers, correlation and
 * moment statistics, the spline builders and point heap sort, and the genetic search's cancel
 * event. The minimisers take their model through a callback field assigned before the minimise
 * call, and their arrays are 1-based, so index 0 is padding and coefficients sit at 1..n. Every
 * test builds its own objects, so no state passes between tests.
 */
using System;
using InterReg;
using InterReg.Genetic;
using Xunit;

namespace InterReg.Tests
{
    public class NumericsTests
    {
        /// <summary>
        /// Absolute, not relative, tolerance: with the default 1e-9, Near(2.0000000001, 2) holds
        /// but Near(2.00001, 2) does not.
        /// </summary>
        static bool Near(Real a, double b, double tol = 1e-9)
        {
            return Real.Abs(a - b) < tol;
        }

        /// <summary>
        /// Callers of the 1-based routines put a dummy 0 first, so R(0, 1, 1) yields k1 = 1 and k2
        /// = 1.
        /// </summary>
        static Real[] R(params double[] v)
        {
            return Array.ConvertAll(v, d => new Real(d));
        }

        [Fact]
        public void LevenbergMarquardtFitsALineThroughTheEvaluatorCallback()
        {
            // 1-based like Evaluator: points 1..5 on y = 2x + 1, model k1 * x + k2, start at 1, 1.
            Real[] px = R(0, 0, 1, 2, 3, 4);
            Real[] py = R(0, 1, 3, 5, 7, 9);
            var lm = new levenbergmarquardt();
            // The minimiser asks for residuals with iflag 1 and for the Jacobian with iflag 2. The
            // residual is data minus model, so its derivatives are -x for k1 and -1 for k2; both
            // loops start at 1 to skip the padding slot.
            lm.funcvecjac = (ref Real[] k, ref Real[] fvec, ref Real[,] fjac, ref int iflag) =>
            {
                if (iflag == 1)
                    for (int i = 1; i < fvec.Length; i++) fvec[i] = py[i] - (k[1] * px[i] + k[2]);
                if (iflag == 2)
                    for (int i = 1; i <= fjac.GetUpperBound(0); i++)
                    {
                        fjac[i, 1] = -px[i];
                        fjac[i, 2] = -1;
                    }
            };
            Real[] coeff = R(0, 1, 1);
            int info = 0;
            Real eps = AP.Math.MachineEpsilon;
            // Two coefficients, five points, machine epsilon for all three tolerances and at most
            // 1000 iterations; info reports why it stopped, and 1 to 5 count as a converged stop
            // here.
            lm.levenbergmarquardtminimize(2, 5, ref coeff, eps, eps, eps, 1000, ref info);
            Assert.InRange(info, 1, 5);
            // The data lie exactly on y = 2x + 1, so the fit must land within 1e-9; the message
            // shows both coefficients if it does not.
            Assert.True(Near(coeff[1], 2) && Near(coeff[2], 1), coeff[1] + " " + coeff[2]);
        }

        [Fact]
        public void LbfgsFindsTheMinimumOfAQuadratic()
        {
            var opt = new lbfgs();
            // f = (x1 - 3)² + (x2 + 1)² has its only minimum at (3, -1), and the gradient is given
            // analytically.
            opt.funcgrad = (Real[] x, ref Real f, ref Real[] g, ref int iflag) =>
            {
                f = Real.Sqr(x[1] - 3) + Real.Sqr(x[2] + 1);
                g[1] = 2 * (x[1] - 3);
                g[2] = 2 * (x[2] + 1);
            };
            Real[] ab = R(0, 0, 0);
            int info = 0;
            Real eps = AP.Math.MachineEpsilon;
            opt.lbfgsminimize(2, 2, ref ab, eps, eps, eps, 1000, ref info);
            Assert.InRange(info, 1, 5);
            Assert.True(Near(ab[1], 3) && Near(ab[2], -1), ab[1] + " " + ab[2]);

            // Least squares of a * exp(b * x) from 1, 1, whose first full gradient step overshoots.
            double[] px = { 0, 1, 2, 3, 4, 5 }, py = { 2.1, 2.6, 3.7, 4.9, 6.5, 9.1 };
            // The same minimiser object is reused with a new callback. Per point r = a·e^(bx) - y,
            // so df/da sums 2r·e and df/db sums 2r·a·x·e; from (1, 1) the model at x = 5 is about
            // 148 against 9.1, hence the large first step.
            opt.funcgrad = (Real[] k, ref Real f, ref Real[] g, ref int iflag) =>
            {
                f = 0; g[1] = 0; g[2] = 0;
                for (int i = 0; i < px.Length; i++)
                {
                    Real e = Real.Exp(k[2] * px[i]), r = k[1] * e - py[i];
                    f += r * r;
                    g[1] += 2 * r * e;
                    g[2] += 2 * r * k[1] * px[i] * e;
                }
            };
            // Only the start is reset; info keeps its earlier value and is not checked for this
            // run.
            ab = R(0, 1, 1);
            opt.lbfgsminimize(2, 2, ref ab, eps, eps, eps, 1000, ref info);
            Assert.True(Near(ab[1], 1.97779, 1e-5) && Near(ab[2], 0.303309, 1e-6), ab[1] + " " + ab[2]);
        }

        [Fact]
        public void PearsonOfALineAndSpearmanOfAMonotoneCurveAreOne()
        {
            // line is y = 3x - 1 (-2 gives -7, 7 gives 20), so Pearson is 1; curve is e^x, which
            // is not linear but keeps the order of x, so only the ranks agree and Spearman is 1.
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
            // For 1..5 the mean is 3 and the squared deviations sum to 4 + 1 + 0 + 1 + 4 = 10; 2.5
            // is 10 / 4, the n - 1 form. Symmetry gives skewness 0; stddev and kurtosis are not
            // checked.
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
            // Each pair x[i], y[i] is checked in the order given, so every knot is looked up
            // whatever its position after sorting.
            for (int i = 0; i < 5; i++)
                foreach (Real[] c in new[] { cubic, akima, linear })
                {
                    // splineinterpolation takes its table by ref, and a foreach variable cannot be
                    // passed by ref, so it is copied to a local.
                    Real[] table = c;
                    Assert.True(Near(interlib.spline3.splineinterpolation(ref table, x[i]), (double)y[i]));
                }
        }

        [Fact]
        public void HeapsortpointsKeepsEachPairTogether()
        {
            Real[] x = R(3, 1, 4, 1.5, 9, 2, 6);
            Real[] y = R(30, 10, 40, 15, 90, 20, 60);
            // y is always 10·x, so any y separated from its x during the sort fails the first
            // assertion; the second needs strictly rising x, which holds because no x repeats.
            interlib.spline3.heapsortpoints(ref x, ref y, 7);
            for (int i = 0; i < 7; i++)
            {
                Assert.True(y[i] == x[i] * 10);
                if (i > 0) Assert.True(x[i - 1] < x[i]);
            }
        }

        /// <summary>
        /// Fitness is 100 / (|v - 5000| + 1), at most 100; fit &gt; 50 means |v - 5000| + 1 &lt; 2,
        /// i.e. the gene is within 1 of 5000.
        /// </summary>
        [Fact]
        public void CancelInGenerationCalculatedStopsGo()
        {
            // The gene has to grow from about 1 to 5000; the search is stopped once it is within 1.
            var ga = new GA
            {
                MutationRate = 1,
                GenomeSize = 1,
                PopulationSize = 50,
                Generations = 100000,
                Elitism = true,
                FitnessFunction = v => 100 / (Math.Abs(v[0] - 5000) + 1)
            };
            int generations = 0;
            // Called once per generation; the handler reads the current best from the sender and
            // sets cancel, which Go must honour.
            ga.GenerationCalculated += (GA sender, ref bool cancel) =>
            {
                generations++;
                sender.GetBest(out double[] genes, out double fit);
                cancel = fit > 50;
            };
            ga.Go();
            ga.GetBest(out double[] best, out double fitness);
            // Fewer than 100000 handler calls shows Go stopped early rather than running out its
            // generations.
            Assert.True(generations < 100000 && fitness > 50, generations + " " + best[0]);
        }
    }
}
