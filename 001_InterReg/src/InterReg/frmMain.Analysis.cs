/*
 * InitAnalysisMenus wires four menu groups to the click handlers. Each handler shows a modal
 * dialog, reads bOK and, only when it is true, copies the dialog's list, colour and description
 * into a new graph before handing it to AddAndCalculate. The dialog is disposed on both paths.
 * Interpolate and TrendMedian are shared helpers that receive an already created graph. Fit
 * presets an Eval_LM with a predefined function and then goes through TrendMedian, so trend and
 * mean take the same dialog path as median.
 */
using System;
using System.Windows.Forms;

using Janus.Windows.UI.CommandBars;
using InterReg.Properties;

namespace InterReg
{
    /// <summary>
    /// The analysis menus: function plotter, regression, interpolation, trend, mean and median.
    /// Each command fills its dialog, shows it and on OK adds the graph it stands for and computes
    /// it.
    /// </summary>
    public partial class frmMain
    {
        private void InitAnalysisMenus()
        {
            AddMenu("ebg_FunctionPlotter", Resources.ebg_FunctionPlotter,
                NewCommand("mnuPlotFunction", Resources.ebi_FunctionPlotter, mnuPlotFunction_Click));
            // Regression has a single command, because the algorithm is picked by radio buttons
            // inside frmRegression rather than by the menu.
            AddMenu("ebg_Regression", Resources.ebg_Regression,
                NewCommand("mnuLevenbergMarquardt", Resources.ebi_LevenbergMarquardt, mnuRegression_Click));
            AddMenu("ebg_Interpolation", Resources.ebg_Interpolation,
                NewCommand("mnuLinear", Resources.ebi_Linear, mnuLinear_Click),
                NewCommand("mnuAkimaSpline", Resources.ebi_AkimaSpline, mnuAkimaSpline_Click),
                NewCommand("mnuCubicSpline", Resources.ebi_CubicSpline, mnuCubicSpline_Click));
            AddMenu("ebg_DescriptiveStatistics", Resources.ebg_DescriptiveStatistics,
                NewCommand("mnuTrend", Resources.ebi_Trend, mnuTrend_Click),
                NewCommand("mnuMean", Resources.ebi_Mean, mnuMean_Click),
                NewCommand("mnuMedian", Resources.ebi_Median, mnuMedian_Click));
        }

        private void mnuPlotFunction_Click(object sender, CommandEventArgs e)
        {
            frmPlotFunction frm = new frmPlotFunction();
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            // bOK is read after ShowDialog returns. A cancelled dialog adds nothing but still
            // reaches Dispose below.
            if (frm.bOK)
            {
                PlotFunction graph = new PlotFunction();
                // The formula text serves both as the expression to plot and as the graph's label.
                graph.Therm = frm.cboUserFunction.Text;
                graph.GraphDescription = frm.cboUserFunction.Text;
                graph.GraphColor = frm.GraphColor;
                AddAndCalculate(graph);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // whether or not a graph was added.
            frm.Dispose();
        }

        private void mnuRegression_Click(object sender, CommandEventArgs e)
        {
            frmRegression frm = new frmRegression();
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            if (frm.bOK)
            {
                Evaluator graph;
                // When neither LBFGS nor Genetic is checked, Levenberg-Marquardt is the fallback.
                if (frm.radLBFGS.Checked)
                    graph = new Eval_LBFGS();
                else if (frm.radGenetic.Checked)
                    graph = new Eval_Genetic();
                else
                    graph = new Eval_LM();
                ucFunction f = frm.ucFunction1;
                // A user-defined model takes the formula text. Otherwise the model is a polynomial
                // whose degree comes from the numeric box.
                if (f.radUserDefined.Checked)
                {
                    graph.FXFunction.SetFunction(InterRegFunction.FunctionTypes.Userdefined);
                    graph.FXFunction.UserDefinedTherm = f.cboUserFunction.Text;
                }
                else
                {
                    graph.FXFunction.SetFunction(InterRegFunction.FunctionTypes.Predefined, InterRegFunction.PreDefinedFunctions.Polynom);
                    graph.FXFunction.Degree = f.txtPolynomDegree.Value;
                }
                // The description is built as the method, a colon and the list name. For example,
                // method "LM" and list "Series 1" give "LM: Series 1".
                graph.GraphDescription = frm.Method + ": " + frm.cboList.Text;
                graph.GraphColor = frm.GraphColor;
                graph.ListID = frm.ListID;
                AddAndCalculate(graph);
            }
            frm.Dispose();
        }

        private void Interpolate(SplineBase graph, string description)
        {
            frmInterpolOptions frm = new frmInterpolOptions();
            frm.Text = description;
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            if (frm.bOK)
            {
                // The splines build nothing from fewer than three points.
                if (CurrentPlotter.TBLPoints.Select("ListID=" + frm.ListID.ToString()).Length < 3)
                {
                    Program.ErrMsgBox(Resources.Valid06);
                }
                else
                {
                    // The extrapolation choice is stored on the spline before it is calculated.
                    graph.DrawExtrapolate = frm.chkExtraPolation.Checked;
                    graph.GraphDescription = description + ": " + frm.cboList.Text;
                    graph.GraphColor = frm.GraphColor;
                    graph.ListID = frm.ListID;
                    AddAndCalculate(graph);
                }
            }
            frm.Dispose();
        }

        private void mnuLinear_Click(object sender, CommandEventArgs e)
        {
            Interpolate(new Spline_Linear(), Resources.ebi_Linear);
        }

        private void mnuAkimaSpline_Click(object sender, CommandEventArgs e)
        {
            Interpolate(new Spline_Akima(), Resources.ebi_AkimaSpline);
        }

        private void mnuCubicSpline_Click(object sender, CommandEventArgs e)
        {
            // The cubic-spline command builds a Spline_BSpline.
            Interpolate(new Spline_BSpline(), Resources.ebi_CubicSpline);
        }

        /// <summary>
        /// The graph arrives with its algorithm already set, so this dialog only supplies the list,
        /// colour and description.
        /// </summary>
        private void TrendMedian(GraphBase graph, string description)
        {
            frmTrendMedian frm = new frmTrendMedian();
            frm.Text = description;
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            if (frm.bOK)
            {
                graph.GraphDescription = description + ": " + frm.cboList.Text;
                graph.GraphColor = frm.GraphColor;
                graph.ListID = frm.ListID;
                AddAndCalculate(graph);
            }
            frm.Dispose();
        }

        /// <summary>
        /// Trend and mean are fits of the predefined line and constant.
        /// </summary>
        private void Fit(InterRegFunction.PreDefinedFunctions function, string description)
        {
            // Trend and mean reuse the Levenberg-Marquardt evaluator; only the predefined function
            // differs.
            Eval_LM graph = new Eval_LM();
            graph.FXFunction.SetFunction(InterRegFunction.FunctionTypes.Predefined, function);
            TrendMedian(graph, description);
        }

        private void mnuTrend_Click(object sender, CommandEventArgs e)
        {
            Fit(InterRegFunction.PreDefinedFunctions.Trend, Resources.ebi_Trend);
        }

        private void mnuMean_Click(object sender, CommandEventArgs e)
        {
            Fit(InterRegFunction.PreDefinedFunctions.MeanAverage, Resources.ebi_Mean);
        }

        private void mnuMedian_Click(object sender, CommandEventArgs e)
        {
            // Median uses MedianBase directly rather than a fit, and unlike interpolation no
            // minimum point count is checked before it is added.
            TrendMedian(new MedianBase(), Resources.ebi_Median);
        }
    }
}
