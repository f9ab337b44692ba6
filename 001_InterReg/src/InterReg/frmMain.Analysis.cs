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
            AddMenu("mnuFunctionPlotter", Resources.ebg_FunctionPlotter,
                NewCommand("mnuPlotFunction", Resources.ebi_FunctionPlotter, mnuPlotFunction_Click));
            AddMenu("mnuInterpolation", Resources.ebg_Interpolation,
                NewCommand("mnuLinear", Resources.ebi_Linear, mnuLinear_Click),
                NewCommand("mnuAkimaSpline", Resources.ebi_AkimaSpline, mnuAkimaSpline_Click),
                NewCommand("mnuCubicSpline", Resources.ebi_CubicSpline, mnuCubicSpline_Click));
            AddMenu("mnuDescriptiveStatistics", Resources.ebg_DescriptiveStatistics,
                NewCommand("mnuTrend", Resources.ebi_Trend, mnuTrend_Click),
                NewCommand("mnuMean", Resources.ebi_Mean, mnuMean_Click),
                NewCommand("mnuMedian", Resources.ebi_Median, mnuMedian_Click));
        }

        private static UICommand NewCommand(string key, string text, CommandEventHandler handler)
        {
            UICommand cmd = new UICommand(key, text);
            cmd.Name = key;
            cmd.Click += handler;
            return cmd;
        }

        /// <summary>
        /// A top-level menu before Cancel, which stands last.
        /// </summary>
        private void AddMenu(string key, string text, params UICommand[] items)
        {
            UICommand menu = NewCommand(key, text, null);
            menu.Commands.AddRange(items);
            MenuBar.Commands.Insert(MenuBar.Commands.IndexOf(mnuCancel), menu);
        }

        /// <summary>
        /// Adds the graph to the current plotter and computes it, with the status, the GUI and
        /// the cancellation handled as ucGraphList.Recalculate does.
        /// </summary>
        private void AddAndCalculate(GraphBase graph)
        {
            CurrentPlotter.AddGraph(graph, false);
            Program.CursorWait();
            Program.ResecCancellation();
            ShowStatus(Resources.CalculatingCancel, true);
            EnableGUI(false);

            ucGraphList1.RecalculateGraph(graph);
            Calc2Cancel = null;
            EnableGUI(true);
            ShowStatus();
        }

        private void mnuPlotFunction_Click(object sender, CommandEventArgs e)
        {
            frmPlotFunction frm = new frmPlotFunction();
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            if (frm.bOK)
            {
                PlotFunction graph = new PlotFunction();
                graph.Therm = frm.cboUserFunction.Text;
                graph.GraphDescription = frm.cboUserFunction.Text;
                graph.GraphColor = frm.GraphColor;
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
            Interpolate(new Spline_BSpline(), Resources.ebi_CubicSpline);
        }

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
            TrendMedian(new MedianBase(), Resources.ebi_Median);
        }
    }
}
