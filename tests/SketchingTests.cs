/*
 * Runs curve-sketching, integral, statistics and value-table commands of the main window by
 * calling its menu handlers through reflection, while timer steps fill in and confirm the modal
 * dialogs those handlers open. The checks then read the result graphs, tables and formula text and
 * compare them with values worked out by hand from small polynomials or a four-point list.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using InterReg.Properties;
using Xunit;
using static InterReg.Tests.StartTests;

namespace InterReg.Tests
{
    /// <summary>
    /// Curve sketching, integrals, statistics and the value table, each through frmMain's menu
    /// command with the dialog's values set as a user sets them.
    /// </summary>
    [Collection("frmMain")]
    public class SketchingTests : MainWindowTest
    {

        /// <summary>
        /// The formula doubles as the description, and each call adds one more graph to the current
        /// plotter.
        /// </summary>
        private PlotFunction Plot(string therm)
        {
            var f = new PlotFunction { Therm = therm, GraphDescription = therm };
            main.CurrentPlotter.AddGraph(f, false);
            return f;
        }

        /// <summary>
        /// Single throws on zero or several matches, so tests that create a second result of one
        /// type use Last or a filtered Single instead.
        /// </summary>
        private T Only<T>() where T : GraphBase
        {
            return main.CurrentPlotter.Graphs.Values.OfType<T>().Single();
        }

        /// <summary>
        /// Searches nested controls too; a missing name throws an index error and a wrong type
        /// throws an invalid cast.
        /// </summary>
        private static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// For example, the prefix "txtX" fills txtXMin and txtXMax with raw text and leaves the
        /// parsing to the dialog.
        /// </summary>
        private static void Limits(Form dlg, string box, string min, string max)
        {
            Find<Control>(dlg, box + "Min").Text = min;
            Find<Control>(dlg, box + "Max").Text = max;
        }

        private static double[] Xs(GraphBase g)
        {
            // Six places absorb the iteration error, so a root found as 1.9999999 equals 2.0.
            return g.Points.Select(p => Math.Round((double)p.X, 6)).ToArray();
        }

        /// <summary>
        /// The number after "caption = " in the message box the command shows.
        /// </summary>
        private double Shown(string command, string caption)
        {
            string text = null;
            WithDialogs(() => Invoke(main, command, null, null), box =>
            {
                // Mono's message box keeps its text in a field of its own.
                text = string.Join("\n", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                Answer(box, DialogResult.OK);
            });
            // For caption "Var", the line "Var = 12.9" is cut at index 3 + 3 = 6, which leaves
            // "12.9"; with no such line, First throws.
            string line = text.Split('\n').First(l => l.StartsWith(caption + " = "));
            return double.Parse(line.Substring(caption.Length + 3), CultureInfo.InvariantCulture);
        }

        [Fact]
        public void DerivativeOfSquareAtThreeIsSixAndThirdOfAQuarticIsExact()
        {
            Plot("X^2");
            WithDialogs(() => Invoke(main, "mnuDerivation_Click", null, null), dlg => Click(dlg, "cmdOK"));

            // The slope of x^2 at 3 is 2·3 = 6.
            Assert.Equal(6, (double)Only<Derivation>().FX(3), 6);

            // The third derivative of x^4 - 2x^3 + x is 24x - 12.
            Plot("X^4-2*X^3+X");
            WithDialogs(() => Invoke(main, "mnuDerivation_Click", null, null), dlg =>
            {
                Find<RadioButton>(dlg, "radDerivation3").Checked = true;
                Click(dlg, "cmdOK");
            });
            // The earlier first derivative is also a Derivation, hence the filter on degree; at x
            // = 1.5, 24·1.5 − 12 = 24.
            Assert.Equal(24, (double)main.CurrentPlotter.Graphs.Values.OfType<Derivation>().Single(d => d.DerivationDegree == 3).FX(1.5), 6);
        }

        [Fact]
        public void TangentOfSquareAtOneIsTwoXMinusOne()
        {
            Plot("X^2");
            WithDialogs(() => Invoke(main, "mnuTangent_Click", null, null), dlg =>
            {
                Find<Control>(dlg, "cboXVal").Text = "1";
                Click(dlg, "cmdOK");
            });

            Tangent t = Only<Tangent>();
            // The tangent to x^2 at (1, 1) has slope 2, which gives y = 2x − 1.
            Assert.Equal(2, (double)t.pA, 6);
            Assert.Equal(-1, (double)t.pB, 6);
            Assert.Equal(t.FXTherm(), main.txtFXTherm.Text);
        }

        [Fact]
        public void ZerosOfSquareMinusFourArePlusMinusTwoNamedAndInTheRangeTyped()
        {
            Plot("X^2-4");
            WithDialogs(() => Invoke(main, "mnuZeroCrossings_Click", null, null), dlg => Click(dlg, "cmdOK"));

            ZeroCross_Pegasus z = Only<ZeroCross_Pegasus>();
            Assert.Equal(new[] { -2.0, 2.0 }, Xs(z));
            // Result points are named after the graph with a count from 1, and the formula box
            // ends with the zeros, one per line.
            Assert.Equal(z.GraphDescription + " #2", z.Points[1].Key);
            Assert.EndsWith(":\r\n-2\r\n2\r\n", main.txtFXTherm.Text);

            // Only the zero in the X range typed.
            WithDialogs(() => Invoke(main, "mnuZeroCrossings_Click", null, null), dlg =>
            {
                Limits(dlg, "txtX", "0.5", "3");
                Click(dlg, "cmdOK");
            });
            // Two zero graphs exist by now, and from 0.5 to 3 only the root at 2 lies in range.
            Assert.Equal(new[] { 2.0 }, Xs(main.CurrentPlotter.Graphs.Values.OfType<ZeroCross_Pegasus>().Last()));
        }

        [Fact]
        public void CubicHasExtremaAtPlusMinusOneAndItsInflectionAtZero()
        {
            Plot("X^3-3*X");
            WithDialogs(() => Invoke(main, "mnuExtremeValues_Click", null, null), dlg => Click(dlg, "cmdOK"));
            WithDialogs(() => Invoke(main, "mnuInflectionPoints_Click", null, null), dlg => Click(dlg, "cmdOK"));

            Extreme_Pegasus ex = Only<Extreme_Pegasus>();
            // 3x^2 − 3 vanishes at ±1 and 6x vanishes at 0; at x = −1 the cubic is −1 + 3 = 2.
            Assert.Equal(new[] { -1.0, 1.0 }, Xs(ex));
            Assert.Equal(2, (double)ex.Points[0].Y, 6);
            Assert.Equal(new[] { 0.0 }, Xs(Only<Inflection_Pegasus>()));
        }

        [Fact]
        public void LineAndSquareCrossAtZeroAndOneAndEncloseASixth()
        {
            Plot("X");
            Plot("X^2");
            WithDialogs(() => Invoke(main, "mnuCrossings_Click", null, null), dlg => Click(dlg, "cmdOK"));
            // x = x^2 holds only where x(x − 1) = 0.
            Assert.Equal(new[] { 0.0, 1.0 }, Xs(Only<Crossings_Pegasus>()));

            // The area between the curves, its limits picked from the crossings.
            WithDialogs(() => Invoke(main, "mnuSimpson_Click", null, null), dlg =>
            {
                Find<RadioButton>(dlg, "radIntegral2Curves").Checked = true;
                Find<ComboBox>(dlg, "cboDataSource2").SelectedIndex = 0;
                Find<ComboBox>(dlg, "cboXMin").SelectedIndex = 0;
                Find<ComboBox>(dlg, "cboXMax").SelectedIndex = 1;
                Click(dlg, "cmdOK");
            });
            // The line lies above x^2 on [0, 1], so the area is 1/2 − 1/3 = 1/6.
            Assert.Equal(1.0 / 6, (double)Only<Integral_Simpson>().Result, 8);
        }

        [Fact]
        public void IntegralOfSquareFromZeroToOneIsAThirdByBothMethods()
        {
            Plot("X^2");
            foreach (string command in new[] { "mnuRomberg_Click", "mnuSimpson_Click" })
                WithDialogs(() => Invoke(main, command, null, null), dlg =>
                {
                    Limits(dlg, "cboX", "0", "1");
                    Click(dlg, "cmdOK");
                });

            Assert.Equal(1.0 / 3, (double)Only<Integral_Romberg>().CalcIntegral(), 8);
            Assert.Equal(1.0 / 3, (double)Only<Integral_Simpson>().Result, 8);
            // The formula box ends with 1/3 written in nine significant digits of scientific
            // notation.
            Assert.EndsWith("= 3.33333333e-1", main.txtFXTherm.Text);
        }

        [Fact]
        public void MomentsAndCorrelationsOfTheCurrentList()
        {
            // The mean is 3.75 and the squared deviations sum to 38.75, so the n − 1 variance is
            // 38.75 / 3 = 12.9167 and its root is 3.5940.
            double[] ys = { 1, 2, 9, 3 };
            for (int i = 0; i < ys.Length; i++)
                main.CurrentPlotter.TBLPoints.Rows.Add((double)(i + 1), ys[i], 1);

            Assert.Equal(3.593976442, Shown("mnuStdDev_Click", Resources.Stats_StdDev), 8);
            Assert.Equal(12.91666667, Shown("mnuVariance_Click", Resources.Stats_Variance), 7);
            // Skewness is 29.53 / s^3 and kurtosis is 206.64 / s^4 − 3, where 29.53 and 206.64 are
            // the mean cubed and fourth-power deviations and s is that same n − 1 deviation.
            Assert.Equal(0.6361450497, Shown("mnuSkewness_Click", Resources.Stats_Skewness), 8);
            Assert.Equal(-1.761422997, Shown("mnuKurtosis_Click", Resources.Stats_Kurtosis), 8);
            // Pearson is 6.5 / √(5·38.75) ≈ 0.4670; the Y ranks 1, 2, 4, 3 give Σd² = 2, so
            // Spearman is 1 − 12/60 = 0.8.
            Assert.Equal(0.4669737853, Shown("mnuPearson_Click", Resources.ebi_Pearson), 7);
            Assert.Equal(0.8, Shown("mnuSpearman_Click", Resources.ebi_Spearman), 8);
        }

        [Fact]
        public void ValueTableAndAddedPointsSampleTheGraph()
        {
            Plot("X^2");
            WithDialogs(() => Invoke(main, "mnuFillValuesTable_Click", null, null), dlg =>
            {
                Limits(dlg, "txtX", "-2", "2");
                Find<NumericUpDown>(dlg, "txtNumPoints").Value = 5;
                Click(dlg, "cmdOK");
            });
            var values = main.CurrentPlotter.DS.Tables["InterpolatedValues"];
            Assert.Equal(5, values.Rows.Count);
            Assert.Equal(5, main.ucInterValues1.grdValues.RowCount);
            // Five samples on [−2, 2] fall at −2, −1, 0, 1, 2, so row 3 is x = 1, y = 1.
            Assert.Equal(1.0, (double)values.Rows[3]["Y"], 9);

            WithDialogs(() => Invoke(main, "mnuAddInterpolatedValues_Click", null, null), dlg =>
            {
                Limits(dlg, "txtX", "0", "3");
                Find<NumericUpDown>(dlg, "txtNumPoints").Value = 4;
                Click(dlg, "cmdOK");
            });
            // Four samples on [0, 3] go into a new current list 2 at X = 0, 1, 2, 3, hence the Y
            // values 0, 1, 4, 9.
            Assert.Equal(2, main.ucPointEdit1.CurrentListID);
            var added = main.CurrentPlotter.TBLPoints.Select("ListID=2", "X");
            Assert.Equal(new[] { 0.0, 1, 4, 9 }, added.Select(r => (double)r["Y"]));
        }

        [Fact]
        public void CrossingsRefuseTheSameGraphTwiceAndLimitsMustBeNumbers()
        {
            Plot("X");
            Plot("X^2");
            // Index 0 as the second source repeats the first graph, so a message box comes up;
            // after it, the dialog that is still open is cancelled.
            WithDialogs(() => Invoke(main, "mnuCrossings_Click", null, null),
                dlg => { Find<ComboBox>(dlg, "cboDataSource2").SelectedIndex = 0; Click(dlg, "cmdOK"); },
                box => Answer(box, DialogResult.OK),
                dlg => Click(dlg, "cmdCancel"));
            // A non-numeric limit is refused the same way.
            WithDialogs(() => Invoke(main, "mnuZeroCrossings_Click", null, null),
                dlg => { Limits(dlg, "txtX", "a", "1"); Click(dlg, "cmdOK"); },
                box => Answer(box, DialogResult.OK),
                dlg => Click(dlg, "cmdCancel"));

            // Neither refused run added a result graph.
            Assert.Equal(2, main.CurrentPlotter.Graphs.Count);
        }
    }
}
