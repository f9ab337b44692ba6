/*
 * Drives frmMain's analysis menu commands the way a user would and checks the graphs they produce.
 * Points go in through the point editor. Run invokes a menu handler while StartTests.WithDialogs
 * answers each dialog in turn: the first is filled and confirmed with OK, and any later handlers
 * answer the message boxes or dialogs that follow. A refused or cancelled command adds no graph,
 * so Run returns null. Otherwise it returns the graph list's current graph for the test to
 * evaluate.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace InterReg.Tests
{
    /// <summary>
    /// Function plots, regression, interpolation, trend, mean and median through frmMain's menu
    /// commands, with the dialogs filled in as a user does.
    /// </summary>
    [Collection("frmMain")]
    public class AnalysisTests : MainWindowTest
    {

        /// <summary>
        /// Takes the values as x, y pairs and clicks Add once per pair, so an odd count fails at
        /// xy[i + 1].
        /// </summary>
        private void AddPoints(params double[] xy)
        {
            for (int i = 0; i < xy.Length; i += 2)
            {
                main.ucPointEdit1.txtX.Text = xy[i].ToString(CultureInfo.CurrentCulture);
                main.ucPointEdit1.txtY.Text = xy[i + 1].ToString(CultureInfo.CurrentCulture);
                main.ucPointEdit1.cmdAdd.PerformClick();
            }
        }

        /// <summary>
        /// Searches the form's child controls at any depth and takes the first match. It throws if
        /// no control has the name or if the match is not of type T.
        /// </summary>
        private static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Runs a menu command whose dialog is answered with OK; further steps answer what follows.
        /// </summary>
        private GraphBase Run(string command, Action<Form> fill, params Action<Form>[] then)
        {
            // Counting first tells a new graph from an earlier one that is still current.
            int before = main.CurrentPlotter.Graphs.Count;
            // The fill-and-OK step is placed ahead of the further steps, so the handlers answer
            // the dialogs in the order they appear.
            StartTests.WithDialogs(() => StartTests.Invoke(main, command, null, null),
                new Action<Form>[] { dlg => { fill(dlg); StartTests.Click(dlg, "cmdOK"); } }.Concat(then).ToArray());
            return main.CurrentPlotter.Graphs.Count > before ? main.ucGraphList1.CurrentGraph() : null;
        }

        private static void Nothing(Form dlg)
        {
        }

        [Fact]
        public void PlottedFunctionGivesTheParabolaAndTheEvaluatorItsValue()
        {
            var graph = Run("mnuPlotFunction_Click", dlg => Find<ComboBox>(dlg, "cboUserFunction").Text = "X^2 - 2*X + 1");

            Assert.IsType<PlotFunction>(graph);
            // 5^2 - 2*5 + 1 = 16.
            Assert.Equal(16.0, (double)graph.FX(5), 12);
            Assert.Equal("f(x) = X^2 - 2*X + 1", main.txtFXTherm.Text);
            Assert.Equal("X^2 - 2*X + 1", Program.UserFunctionsPlot.list[0]);
            Assert.Equal("X^2 - 2*X + 1", Program.LastUserFunctionPlot);

            main.ucEvaluator1.txtX.Text = "-3";
            main.ucEvaluator1.Evaluate();
            // At X = -3 the parabola gives 9 + 6 + 1 = 16, the same value as at 5.
            Assert.Equal(16.0, double.Parse(main.ucEvaluator1.txtY.Text, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void FormulasTakeTheDecimalCommaOfAGermanNumberFormat()
        {
            // These points lie on y = 2x + 1.
            AddPoints(0, 1, 1, 3, 2, 5, 3, 7);
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // Under de-DE, 1,5 is 1.5, so the value at X = 2 is 3.
                Assert.Equal(3.0, (double)Run("mnuPlotFunction_Click", dlg => Find<ComboBox>(dlg, "cboUserFunction").Text = "1,5*X").FX(2), 12);
                // Fitting A*X + 0,5*B to y = 2x + 1 gives A = 2, and 0.5*B = 1 gives B = 2.
                var fit = Run("mnuRegression_Click", Regression(2, "A*X+0,5*B"));
                Assert.Equal(2.0, (double)fit.Coefficients[1], 9);
                Assert.Equal(2.0, (double)fit.Coefficients[2], 9);
            }
            finally
            {
                // Restoring the culture in finally keeps de-DE from leaking into later tests on
                // the same thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// The regression dialog with a predefined polynomial of the given number of coefficients,
        /// or with the typed formula.
        /// </summary>
        private static Action<Form> Regression(int coefficients, string formula = null)
        {
            return dlg =>
            {
                // Sets the number of coefficients on the degree control. Two coefficients give a
                // straight line.
                Find<Janus.Windows.GridEX.EditControls.IntegerUpDown>(dlg, "txtPolynomDegree").Value = coefficients;
                if (formula != null)
                {
                    Find<RadioButton>(dlg, "radUserDefined").Checked = true;
                    Find<ComboBox>(dlg, "cboUserFunction").Text = formula;
                }
            };
        }

        [Fact]
        public void LevenbergMarquardtFitsTheLineThroughItsPoints()
        {
            // Five points on y = 2x + 1, which the asserted formula text confirms as 2 * X + 1.
            AddPoints(0, 1, 1, 3, 2, 5, 3, 7, 4, 9);
            var graph = Run("mnuRegression_Click", Regression(2));

            Assert.IsType<Eval_LM>(graph);
            Assert.Equal(1.0, (double)graph.Coefficients[1], 9);
            Assert.Equal(2.0, (double)graph.Coefficients[2], 9);
            Assert.StartsWith("f(X) = 2 * X + 1", main.txtFXTherm.Text);
        }

        [Fact]
        public void EmptyFormulaAndFormulaWithoutParameterAreRefused()
        {
            AddPoints(0, 1, 1, 3, 2, 5);
            // An empty formula and one without a parameter each bring up a message box, answered
            // with OK, and the dialog is then cancelled, so no graph is added.
            foreach (string formula in new[] { "", "2*X" })
                Assert.Null(Run("mnuRegression_Click", Regression(2, formula),
                    box => StartTests.Answer(box, DialogResult.OK),
                    dlg => StartTests.Click(dlg, "cmdCancel")));
        }

        [Fact]
        public void CancelStopsAFit()
        {
            // Sixty points of y = sin(2x) for x = 0 to 5.9 in steps of 0.1.
            for (int i = 0; i < 60; i++)
                AddPoints(i / 10.0, Math.Sin(i / 5.0));
            var cancel = new Timer { Interval = 10 };
            cancel.Tick += (s, e) =>
            {
                // Waits until Calc2Cancel is set before cancelling, so the cancel arrives while
                // the fit is running.
                if (main.Calc2Cancel == null)
                    return;
                cancel.Stop();
                StartTests.Invoke(main, "mnuCancel_Click", null, null);
            };
            // The genetic algorithm runs until Cancel, so it is still running when the timer cancels.
            var graph = Run("mnuRegression_Click", dlg =>
            {
                Regression(4, "A*SIN(B*X + C) + D")(dlg);
                Find<RadioButton>(dlg, "radGenetic").Checked = true;
                cancel.Start();
            });
            // The timer is disposed only after Run returns, because it has to fire while the fit
            // runs.
            cancel.Dispose();

            Assert.IsType<Eval_Genetic>(graph);
            Assert.True(graph.bCancel);
        }

        [Fact]
        public void SplinesPassThroughTheKnotsAlsoAfterThePointsChanged()
        {
            AddPoints(0, 1, 1, 3);
            // With only two points the cubic spline is refused after a message box.
            Assert.Null(Run("mnuCubicSpline_Click", Nothing, box => StartTests.Answer(box, DialogResult.OK)));

            AddPoints(2, 2, 4, 5);
            // The splines are built on four knots: (0,1), (1,3), (2,2) and (4,5).
            var splines = new[] { "mnuLinear_Click", "mnuAkimaSpline_Click", "mnuCubicSpline_Click" }.Select(c => Run(c, Nothing)).ToArray();
            foreach (GraphBase g in splines)
                foreach (DataRow row in main.CurrentPlotter.TBLPoints.Rows)
                    Assert.Equal((double)row["Y"], (double)g.FX((double)row["X"]), 12);

            // Changes the knot at X = 2 from 2 to 4. After RecalculateAll, every spline has to
            // pass through the new value.
            main.CurrentPlotter.TBLPoints.Select("X=2")[0]["Y"] = 4.0;
            main.ucGraphList1.RecalculateAll();
            Assert.All(splines, g => Assert.Equal(4.0, (double)g.FX(2), 12));

            // The cubic spline is natural: no curvature at its last knot.
            double h = 1e-3;
            // The backward second difference (f(4) - 2f(4-h) + f(4-2h)) / h² approximates the
            // curvature at X = 4, checked to one decimal place.
            Assert.Equal(0, ((double)splines[2].FX(4) - 2 * (double)splines[2].FX(4 - h) + (double)splines[2].FX(4 - 2 * h)) / (h * h), 1);
        }

        [Fact]
        public void TrendMeanAndMedianOfAList()
        {
            // The points are deliberately out of order. Sorted, X runs 1 to 5 and Y = 2X + 1 gives
            // 3, 5, 7, 9 and 11.
            AddPoints(5, 11, 1, 3, 4, 9, 2, 5, 3, 7);

            var trend = Run("mnuTrend_Click", Nothing);
            Assert.Equal(1.0, (double)trend.Coefficients[1], 9);
            Assert.Equal(2.0, (double)trend.Coefficients[2], 9);
            var mean = Run("mnuMean_Click", Nothing);
            // The mean of Y is 35 / 5 = 7, and it is the same at every X.
            Assert.Equal(7.0, (double)mean.FX(100), 9);
            var median = (MedianBase)Run("mnuMedian_Click", Nothing);
            // 3 is the middle of the sorted X values; the middle Y value would be 7.
            Assert.Equal(3.0, (double)median.Median);
            Assert.Equal("Median: 3", main.txtFXTherm.Text);

            main.ucEvaluator1.txtX.Text = "1";
            // Evaluating with the median graph brings up a message box and leaves Y empty.
            StartTests.WithDialogs(() => main.ucEvaluator1.Evaluate(), box => StartTests.Answer(box, DialogResult.OK));
            Assert.Equal("", main.ucEvaluator1.txtY.Text);

            // Choosing the trend in the graph list hands it to the evaluator.
            main.uiPanel4.SelectPanel(main.uiPanelGraphs, false);
            // Lets the panel switch be processed before the grid row is set.
            Application.DoEvents();
            ((KS.GridMain.KSGridMain)main.ucGraphList1.Controls.Find("GRD", true)[0]).GRD.Row = 0;
            Assert.Same(trend, main.ucEvaluator1.graph);
            main.ucEvaluator1.Evaluate();
            // The trend at X = 1 is 2*1 + 1 = 3.
            Assert.Equal(3.0, double.Parse(main.ucEvaluator1.txtY.Text, CultureInfo.InvariantCulture), 9);
        }

        [Fact]
        public void FormulaWithASyntaxErrorIsRefused()
        {
            // A refused formula must not be added to the stored function list.
            int count = Program.UserFunctionsPlot.list.Count;
            Assert.Null(Run("mnuPlotFunction_Click", dlg => Find<ComboBox>(dlg, "cboUserFunction").Text = "X^^2",
                box => StartTests.Answer(box, DialogResult.OK),
                dlg => StartTests.Click(dlg, "cmdCancel")));
            Assert.Equal(count, Program.UserFunctionsPlot.list.Count);
        }
    }
}
