/*
 * Adds the analysis menus to the main window and runs each analysis on the graphs of the current
 * plotter. Most handlers follow one path. They fill a dialog with the evaluable graphs through
 * AddDataSources, plus the special points of all graphs through AddPOIs where a point can be
 * picked, and leave when there is no graph. After the dialog closes they look up the chosen key
 * with SourceGraph. On OK with a found source they configure a new graph and pass it to
 * AddAndCalculate, which adds it, marks the plotter modified and computes it. Statistics and
 * correlation compute a result object and show its value in a box. The value-table and
 * interpolation handlers sample the chosen graph over a typed range.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Janus.Windows.UI.CommandBars;
using InterReg.Properties;

namespace InterReg
{
    /// <summary>
    /// Curve sketching, integrals, descriptive statistics, correlation and the value table: each
    /// dialog is filled with the graphs and their points of interest, and on OK its graph is
    /// added to the current plotter and computed.
    /// </summary>
    public partial class frmMain
    {
        #region Menus

        /// <summary>
        /// Puts the menus before Cancel.
        /// </summary>
        private void InitSketchingMenus()
        {
            // Menus created here are each inserted at Cancel's index in call order, so they appear
            // left to right as listed, just before Cancel.
            AddMenu("ebg_CurveSketching", Resources.ebg_CurveSketching,
                NewCommand("mnuDerivation", Resources.ebi_Derivation, mnuDerivation_Click),
                NewCommand("mnuTangent", Resources.ebi_Tangent, mnuTangent_Click),
                NewCommand("mnuZeroCrossings", Resources.ebi_ZeroCrossings, mnuZeroCrossings_Click),
                NewCommand("mnuExtremeValues", Resources.ebi_ExtremeValues, mnuExtremeValues_Click),
                NewCommand("mnuInflectionPoints", Resources.ebi_InflectionPoints, mnuInflectionPoints_Click),
                NewCommand("mnuCrossings", Resources.ebi_Crossings, mnuCrossings_Click));
            AddMenu("ebg_Integrals", Resources.ebg_Integrals,
                NewCommand("mnuRomberg", "Romberg", mnuRomberg_Click),
                NewCommand("mnuSimpson", Resources.ebi_Simpson, mnuSimpson_Click));
            AddMenu("ebg_DescriptiveStatistics", Resources.ebg_DescriptiveStatistics,
                NewCommand("mnuStdDev", Resources.ebi_StdDev, mnuStdDev_Click),
                NewCommand("mnuVariance", Resources.ebi_Variance, mnuVariance_Click),
                NewCommand("mnuSkewness", Resources.ebi_Skewness, mnuSkewness_Click),
                NewCommand("mnuKurtosis", Resources.ebi_Kurtosis, mnuKurtosis_Click));
            AddMenu("ebg_Correlation", Resources.ebg_Correlation,
                NewCommand("mnuPearson", Resources.ebi_Pearson, mnuPearson_Click),
                NewCommand("mnuSpearman", Resources.ebi_Spearman, mnuSpearman_Click));
            AddMenu("ebg_Interpolation", Resources.ebg_Interpolation,
                NewCommand("mnuFillValuesTable", Resources.ebi_FillValuesTable, mnuFillValuesTable_Click),
                NewCommand("mnuAddInterpolatedValues", Resources.ebi_AddInterpolatedValues, mnuAddInterpolatedValues_Click));
        }

        private static UICommand NewCommand(string key, string text, CommandEventHandler click)
        {
            UICommand command = new UICommand(key, text);
            command.Name = key;
            // The handler is attached here, so the menu builders below need to do nothing more for
            // a command to react.
            command.Click += click;
            return command;
        }

        /// <summary>
        /// A menu of the same key that is already on the bar takes the items at its end.
        /// </summary>
        private void AddMenu(string key, string text, params UICommand[] items)
        {
            // A found menu only grows: its text and position stay as they were.
            UICommand menu = MenuBar.Commands[key];
            if (menu != null)
            {
                menu.Commands.AddRange(items);
                return;
            }
            menu = new UICommand(key, text);
            menu.Name = key;
            menu.Commands.AddRange(items);
            // New menus go before Cancel, so Cancel stays after every menu added here.
            MenuBar.Commands.Insert(MenuBar.Commands.IndexOf(mnuCancel), menu);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Offers every graph that can be evaluated, the latest last, and gives their keys.
        /// </summary>
        private List<string> AddDataSources(Action<string, string> add)
        {
            // The returned keys follow the order the graphs were offered in. Callers use an empty
            // list to skip the dialog, and the first and last keys as default selections.
            List<string> keys = new List<string>();
            foreach (GraphBase graph in CurrentPlotter.Graphs.Values)
            {
                // Graphs that cannot be evaluated are neither offered nor counted, so a plotter
                // holding only such graphs behaves like one with none.
                if (graph.CanEvaluate)
                {
                    add(graph.GraphDescription, graph.Key);
                    keys.Add(graph.Key);
                }
            }
            return keys;
        }

        /// <summary>
        /// The special points of all graphs (zeros, extremes, crossings, tangent points).
        /// </summary>
        private void AddPOIs(Action<GraphPoint> add)
        {
            foreach (GraphBase graph in CurrentPlotter.Graphs.Values)
            {
                // Graphs without computed points add nothing.
                if (graph.Points == null)
                    continue;
                foreach (GraphPoint point in graph.Points)
                    add(point);
            }
        }

        private GraphBase SourceGraph(string key)
        {
            GraphBase graph;
            // A key not in the plotter yields null, and the callers then add no graph.
            CurrentPlotter.Graphs.TryGetValue(key, out graph);
            return graph;
        }

        /// <summary>
        /// A point of interest as it is; a typed X as a new point.
        /// </summary>
        private static GraphPoint PointOf(object x)
        {
            // A point chosen from the points of interest is kept as the same object. A typed value
            // is turned into a double by SafeDouble and becomes a point with Y 0.
            return x as GraphPoint ?? new GraphPoint(x.SafeDouble(), 0);
        }

        /// <summary>
        /// The value of an X column: a date on a date axis.
        /// </summary>
        private object XValue(double x)
        {
            // On a date axis the double is turned back into a date by clsDoubleConvert; otherwise
            // it stays a boxed double. Either way the column gets the type of the axis.
            if (CurrentPlotter.XAxisDataType == AxisDataTypes.axDateTime)
                return clsDoubleConvert.Double2Date(x);
            return x;
        }

        /// <summary>
        /// Hands n points of the graph, evenly spaced over [min, max], to add as (X value, Y).
        /// </summary>
        private void Sample(GraphBase source, double min, double max, int n, Action<object, double> add)
        {
            for (int i = 0; i < n; i++)
            {
                // Example: min 0, max 10 and n 5 give x = 0, 2.5, 5, 7.5 and 10, with the ends
                // exactly on the limits. The multiplication is done before the division, so i / (n
                // - 1) is never truncated by integer division.
                double x = min + (max - min) * i / (n - 1);
                // FX is evaluated at the numeric x, while add receives the X converted for the
                // axis.
                add(XValue(x), (double)source.FX(x));
            }
        }

        private void AddAndCalculate(GraphBase graph)
        {
            // The graph joins the plotter before it is computed, and the plotter is marked
            // modified whether or not the computation completes.
            CurrentPlotter.AddGraph(graph, false);
            CurrentPlotter.Modified = true;
            Calculate(graph);
        }

        /// <summary>
        /// Computes the graph in the frame of ucGraphList.Recalculate: status, GUI off, Cancel; a
        /// crossing graph over the X range of its dialog.
        /// </summary>
        private void Calculate(GraphBase graph)
        {
            // The cursor, the cancellation state and the status line with its Cancel prompt are
            // set, and the GUI is disabled, before computing.
            Program.CursorWait();
            Program.ResetCancellation();
            ShowStatus(Resources.CalculatingCancel, true);
            EnableGUI(false);

            try
            {
                ucGraphList1.RecalculateGraph(graph, true);
            }
            finally
            {
                Calc2Cancel = null;
                EnableGUI(true);
                ShowStatus();
            }
        }

        #endregion

        #region Curve sketching

        private void mnuDerivation_Click(object sender, CommandEventArgs e)
        {
            frmDerivation frm = new frmDerivation();
            // Without an evaluable graph there is nothing to work on, so the dialog is disposed
            // unseen; the other handlers below do the same.
            if (AddDataSources(frm.AddDataSource).Count == 0)
            {
                frm.Dispose();
                return;
            }
            frm.SelectLastDataSource();
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            // The selection is read even after Cancel, but the graph is built only when OK was
            // pressed and the key still names a graph.
            GraphBase source = SourceGraph(frm.SelectedDatasourceGUID);
            if (frm.bOK && source != null)
            {
                Derivation graph = new Derivation();
                graph.Graph1 = source;
                graph.DerivationDegree = frm.Degree;
                graph.GraphColor = frm.GraphColor;
                // One apostrophe is added per degree: source f with degree 2 gives f''.
                graph.GraphDescription = source.GraphDescription + new string('\'', frm.Degree);
                AddAndCalculate(graph);
            }
            frm.Dispose();
        }

        private void mnuTangent_Click(object sender, CommandEventArgs e)
        {
            frmTangent frm = new frmTangent();
            frm.XAxisDataType = CurrentPlotter.XAxisDataType;
            if (AddDataSources(frm.AddDataSource).Count == 0)
            {
                frm.Dispose();
                return;
            }
            frm.SelectLastDataSource();
            // Points of interest are offered so the tangent point can be a computed point rather
            // than a typed X.
            AddPOIs(frm.AddPOI);
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            GraphBase source = SourceGraph(frm.SelectedDatasourceGUID);
            if (frm.bOK && source != null)
            {
                Tangent graph = new Tangent();
                graph.Graph1 = source;
                graph.PointX = PointOf(frm.XVal);
                graph.GraphColor = frm.GraphColor;
                graph.GraphDescription = Resources.ebi_Tangent + " " + source.GraphDescription;
                AddAndCalculate(graph);
            }
            frm.Dispose();
        }

        private void mnuZeroCrossings_Click(object sender, CommandEventArgs e)
        {
            SpecialPoints(new ZeroCross_Pegasus(), Resources.ebi_ZeroCrossings);
        }

        private void mnuExtremeValues_Click(object sender, CommandEventArgs e)
        {
            SpecialPoints(new Extreme_Pegasus(), Resources.ebi_ExtremeValues);
        }

        private void mnuInflectionPoints_Click(object sender, CommandEventArgs e)
        {
            SpecialPoints(new Inflection_Pegasus(), Resources.ebi_InflectionPoints);
        }

        /// <summary>
        /// Zeros, extremes or inflection points of one graph; the dialog starts on the X range
        /// in view.
        /// </summary>
        private void SpecialPoints(CrossingBase graph, string caption)
        {
            frmZeroCrossings frm = new frmZeroCrossings();
            frm.Text = caption;
            frm.XAxisDataType = CurrentPlotter.XAxisDataType;
            // The dialog's range starts at the visible X range, rounded to 6 significant digits.
            frm.XMin = MPHelpers.RoundSignificant(CurrentPlotter.XMinView, 6);
            frm.XMax = MPHelpers.RoundSignificant(CurrentPlotter.XMaxView, 6);
            if (AddDataSources(frm.AddDataSource).Count == 0)
            {
                frm.Dispose();
                return;
            }
            frm.SelectLastDataSource();
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            GraphBase source = SourceGraph(frm.SelectedDatasourceGUID);
            if (frm.bOK && source != null)
            {
                // The graph object made by the menu handler is configured here; on Cancel it is
                // simply dropped.
                graph.Graph1 = source;
                graph.MinX = frm.XMin;
                graph.MaxX = frm.XMax;
                // Unlike derivation and tangent, the colour comes from the shared cycler, not from
                // the dialog.
                graph.GraphColor = Program.ColorCycler.PopColor();
                graph.GraphDescription = caption + " " + source.GraphDescription;
                AddAndCalculate(graph);
            }
            frm.Dispose();
        }

        private void mnuCrossings_Click(object sender, CommandEventArgs e)
        {
            frmCrossings frm = new frmCrossings();
            frm.XAxisDataType = CurrentPlotter.XAxisDataType;
            frm.XMin = MPHelpers.RoundSignificant(CurrentPlotter.XMinView, 6);
            frm.XMax = MPHelpers.RoundSignificant(CurrentPlotter.XMaxView, 6);
            List<string> keys = AddDataSources(frm.AddDataSource);
            if (keys.Count == 0)
            {
                frm.Dispose();
                return;
            }
            // The first offered graph and the latest are preselected. With two graphs the dialog
            // starts on both; with one graph both selections name the same graph.
            frm.SelectedDatasourceGUID = keys[0];
            frm.SelectedDatasourceGUID2 = keys[keys.Count - 1];
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            GraphBase source = SourceGraph(frm.SelectedDatasourceGUID);
            GraphBase source2 = SourceGraph(frm.SelectedDatasourceGUID2);
            // Both keys must still name a graph before anything is built.
            if (frm.bOK && source != null && source2 != null)
            {
                Crossings_Pegasus graph = new Crossings_Pegasus();
                graph.Graph1 = source;
                graph.Graph2 = source2;
                graph.MinX = frm.XMin;
                graph.MaxX = frm.XMax;
                graph.GraphColor = Program.ColorCycler.PopColor();
                graph.GraphDescription = Resources.ebi_Crossings + " " + source.GraphDescription + " / " + source2.GraphDescription;
                AddAndCalculate(graph);
            }
            frm.Dispose();
        }

        #endregion

        #region Integrals

        private void mnuRomberg_Click(object sender, CommandEventArgs e)
        {
            Integral(new Integral_Romberg(), "Romberg");
        }

        private void mnuSimpson_Click(object sender, CommandEventArgs e)
        {
            Integral(new Integral_Simpson(), Resources.ebi_Simpson);
        }

        /// <summary>
        /// The area under one graph or between two, the limits typed or taken from the points
        /// of interest; on a date axis with a step unit.
        /// </summary>
        private void Integral(IntegralBase graph, string caption)
        {
            frmIntegralOptions frm = new frmIntegralOptions();
            frm.XAxisDataType = CurrentPlotter.XAxisDataType;
            // A step size is asked for only on a date axis.
            frm.StepSizeEnabled = CurrentPlotter.XAxisDataType == AxisDataTypes.axDateTime;
            List<string> keys = AddDataSources(frm.AddDataSource);
            if (keys.Count == 0)
            {
                frm.Dispose();
                return;
            }
            frm.SelectLastDataSource();
            // The second curve defaults to the first offered graph, while SelectLastDataSource
            // makes the latest the first curve.
            frm.SelectedDatasource2GUID = keys[0];
            AddPOIs(frm.AddPOI);
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            GraphBase source = SourceGraph(frm.SelectedDatasourceGUID);
            if (frm.bOK && source != null)
            {
                graph.Graph1 = source;
                graph.GraphDescription = caption + " " + source.GraphDescription;
                // Only in two-curve mode is Graph2 set and its description added, giving for
                // example "Romberg f / g".
                if (frm.radIntegral2Curves.Checked)
                {
                    graph.Graph2 = SourceGraph(frm.SelectedDatasource2GUID);
                    graph.GraphDescription += " / " + graph.Graph2.GraphDescription;
                }
                // Each limit is either a point of interest, kept as the same GraphPoint, or a
                // typed value made into a new point.
                graph.MinX = PointOf(frm.XMin);
                graph.MaxX = PointOf(frm.XMax);
                graph.StepSize = frm.StepSize;
                graph.GraphColor = frm.GraphColor;
                AddAndCalculate(graph);
            }
            frm.Dispose();
        }

        #endregion

        #region Statistics and correlation of the current point list

        private void mnuStdDev_Click(object sender, CommandEventArgs e)
        {
            Stats_Moments moments = new Stats_Moments();
            // The lambda is called in ShowResult after Calculate, so it reads the value of the
            // finished computation; the other five handlers work the same way.
            ShowResult(moments, Resources.Stats_StdDev, () => moments.StandardDeviation);
        }

        private void mnuVariance_Click(object sender, CommandEventArgs e)
        {
            Stats_Moments moments = new Stats_Moments();
            ShowResult(moments, Resources.Stats_Variance, () => moments.Variance);
        }

        private void mnuSkewness_Click(object sender, CommandEventArgs e)
        {
            Stats_Moments moments = new Stats_Moments();
            ShowResult(moments, Resources.Stats_Skewness, () => moments.Skewness);
        }

        private void mnuKurtosis_Click(object sender, CommandEventArgs e)
        {
            Stats_Moments moments = new Stats_Moments();
            ShowResult(moments, Resources.Stats_Kurtosis, () => moments.Kurtosis);
        }

        private void mnuPearson_Click(object sender, CommandEventArgs e)
        {
            Correl_Pearson correl = new Correl_Pearson();
            ShowResult(correl, Resources.ebi_Pearson, () => correl.Result);
        }

        private void mnuSpearman_Click(object sender, CommandEventArgs e)
        {
            Correl_Spearman correl = new Correl_Spearman();
            ShowResult(correl, Resources.ebi_Spearman, () => correl.Result);
        }

        /// <summary>
        /// Computes the result of the list current in the point editor and shows it in a box.
        /// </summary>
        private void ShowResult(CalculateSingleResultBase graph, string caption, Func<Real> value)
        {
            // Unlike AddAndCalculate, this computes the object without adding it to the plotter or
            // marking the plotter modified. The value is read only afterwards and formatted by
            // MPHelpers.RealToString.
            Calculate(graph);
            Program.InfoMsgBox(caption + " = " + MPHelpers.RealToString(value()));
        }

        #endregion

        #region Value table and interpolated points

        /// <summary>
        /// Samples a graph at N points over [XMin, XMax] into the value table.
        /// </summary>
        private void mnuFillValuesTable_Click(object sender, CommandEventArgs e)
        {
            frmAddValuePoints frm = new frmAddValuePoints();
            frm.XAxisDataType = CurrentPlotter.XAxisDataType;
            // The dialog starts on the plotter's full X range, not on the rounded view range that
            // the sketching dialogs use.
            frm.XMin = CurrentPlotter.XMin;
            frm.XMax = CurrentPlotter.XMax;
            if (AddDataSources(frm.AddDataSource).Count == 0)
            {
                frm.Dispose();
                return;
            }
            frm.SelectLastDataSource();
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            GraphBase source = SourceGraph(frm.SelectedDatasourceGUID);
            if (frm.bOK && source != null)
            {
                DataTable values = CurrentPlotter.DS.Tables["InterpolatedValues"];
                // The table is emptied first, so each fill replaces the previous values instead of
                // adding to them.
                values.Clear();
                // Rows are added as (X, Y), with X a date on a date axis.
                Sample(source, frm.XMin, frm.XMax, frm.txtNumPoints.Value, (x, y) => values.Rows.Add(x, y));
                CurrentPlotter.Modified = true;
                // The panel holding the value table is brought to the front so the new values are
                // shown.
                uiPanel4.SelectPanel(uiPanelInterValues, false);
            }
            frm.Dispose();
        }

        /// <summary>
        /// Samples a graph at N points over [XMin, XMax] into a new point list of the chosen
        /// colour, which becomes the current list.
        /// </summary>
        private void mnuAddInterpolatedValues_Click(object sender, CommandEventArgs e)
        {
            frmAddSplinePoints frm = new frmAddSplinePoints();
            frm.XAxisDataType = CurrentPlotter.XAxisDataType;
            frm.XMin = CurrentPlotter.XMin;
            frm.XMax = CurrentPlotter.XMax;
            if (AddDataSources(frm.AddDataSource).Count == 0)
            {
                frm.Dispose();
                return;
            }
            frm.SelectLastDataSource();
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            GraphBase source = SourceGraph(frm.SelectedDatasourceGUID);
            if (frm.bOK && source != null)
            {
                // Unlike the value table, this change sets an undo point first, as ImportPoints
                // does.
                CurrentPlotter.HistorySetUndoPoint();
                DataTable lists = CurrentPlotter.DS.Tables["PointLists"];
                DataRow list = lists.NewRow();
                // The list is named after the source graph and takes the dialog's colour, not the
                // next colour from the cycler.
                list["ListName"] = source.GraphDescription;
                list["Color"] = modHexColor.Color2Hex(frm.GraphColor);
                lists.Rows.Add(list);
                // The new list's ID is read once and captured by the lambda, so every sampled
                // point joins this list.
                int id = (int)list["ID"];
                Sample(source, frm.XMin, frm.XMax, frm.txtNumPoints.Value, (x, y) => CurrentPlotter.TBLPoints.Rows.Add(x, y, id));
                ucPointEdit1.RefreshPointListCombo();
                // As in ImportPoints, the combo is refreshed before the new list becomes the
                // current one.
                ucPointEdit1.CurrentListID = id;
                CurrentPlotter.Modified = true;
                CurrentPlotter.InvalidatePlot();
            }
            frm.Dispose();
        }

        #endregion
    }
}
