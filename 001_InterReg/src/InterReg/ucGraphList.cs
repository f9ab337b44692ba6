/*
 * Lists the current plotter's graphs in a grid bound to the "Graphs" table of a DataSet handed in
 * through SetDataset, one row per graph, matched to Program.fMainForm.CurrentPlotter.Graphs by the
 * Key column. Grid events carry edits back to the plotter: check state sets a graph's Visible
 * flag, a double-clicked Color cell sets its colour, and deleted rows remove their graphs, each
 * followed by a plot redraw. Changing the current row shows that graph's Therm text in the main
 * form and hands the graph to the evaluator. SetDataset must run before AddGraph, UpdateTherm,
 * Clear, ClearSubType or RecalculateAll, since these read DS. Recalculation disables the GUI,
 * re-runs each graph's Init on the plotter's point table, then restores the GUI in a finally
 * block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;


using KS.Common;
using KS.Forms;
using KS.GridMain;
using KS.VisualStyles;
using KS.ErrorHandler;

using Janus.Windows.GridEX;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;

using InterReg.Properties;

namespace InterReg
    {
    public partial class ucGraphList : VistaControl
        {
        /// <summary>
        /// Table name used in every DS lookup; SetDataset expects it to hold Key, Visible, Color,
        /// Description and Therm columns.
        /// </summary>
        private const string TableName = "Graphs";
        private DataSet DS = null;
        /// <summary>
        /// Row count seen at the previous RowCountChanged; a larger new count is read as an
        /// appended row.
        /// </summary>
        private int LastRowCount = 0;
        /// <summary>
        /// Cleared after the colour dialog closes and set back by timer_doubleclick after its 500
        /// ms interval, so double clicks are ignored until then.
        /// </summary>
        private bool bAllowDoubleclick = true;

        public ucGraphList()
            {
            InitializeComponent();

            GRD.ToolBar1.Visible = false;
            GRD.TitleVisible = false;
            }

        /// <summary>
        /// Commands start disabled; the direct call to GRD_RowCountChanged after wiring the events
        /// enables them when rows already exist.
        /// </summary>
        protected override void OnLoad(EventArgs e)
            {
            base.OnLoad(e);
            mnuClear.Enabled = InheritableBoolean.False;
            mnuDelete.Enabled = InheritableBoolean.False;
            mnuRecalculate.Enabled = InheritableBoolean.False;
            mnuRecalculateAll.Enabled = InheritableBoolean.False;

            GRD.DialogTitle = Program.DialogTitle;
            InitGRDEvents();
            GRD_RowCountChanged(this, EventArgs.Empty);
            }
        /// <summary>
        /// Replaces a graph that has the same description: the Select filter quotes the text with
        /// Strings.ConvertNullSQL, and only the first matching row is deleted, so further rows with
        /// that description stay.
        /// </summary>
        public void AddGraphUseSameName(GraphBase graph)
            {
            DataRow[] rows = DS.Tables[TableName].Select(@"Description=" + Strings.ConvertNullSQL(graph.GraphDescription));
            if (rows.Length > 0)
                {
                rows[0].Delete();
                }

            AddGraph(graph);
            }

        /// <summary>
        /// Writes the graph's new FXTherm text into its row, found by Key; nothing happens when no
        /// row has that key. ShowTherm then shows the current row's Therm, which may belong to
        /// another graph.
        /// </summary>
        public void UpdateTherm(GraphBase graph)
            {
            DataRow[] rows = DS.Tables[TableName].Select(@"Key=" + Strings.ConvertNullSQL(graph.Key));
            if (rows.Length > 0)
                {
                rows[0]["Therm"] = graph.FXTherm();
                ShowTherm();
                }
            }

        public void AddGraph(GraphBase graph)
            {
            DataRow nrow = DS.Tables[TableName].NewRow();

            nrow[@"Key"] = graph.Key;
            nrow["Description"] = graph.GraphDescription;
            // Colour is stored as hex text, which GRD_DrawGridArea turns back into a Color when
            // painting the cell.
            nrow["Color"] = modHexColor.Color2Hex(graph.GraphColor);
            nrow["Visible"] = graph.Visible;
            nrow["Therm"] = graph.FXTherm();

            DS.Tables[TableName].Rows.Add(nrow);

            ShowTherm();
            try
                {
                // Selects the last grid row; any exception from the grid while doing so is
                // ignored.
                GRD.GRD.Row = GRD.GRD.RowCount - 1;
                }
            catch
                {
                }

            }

        /// <summary>
        /// Hooks the inner GridEX events; with bCustomDelete set, delete confirmation is answered
        /// by GRD_CustomDeleteConfirm.
        /// </summary>
        private void InitGRDEvents()
            {
            GRD.GRD.DrawGridArea += new DrawGridAreaEventHandler(GRD_DrawGridArea);
            GRD.GRD.RowCountChanged += new EventHandler(GRD_RowCountChanged);
            GRD.GRD.RowCheckStateChanged += new RowCheckStateChangeEventHandler(GRD_RowCheckStateChanged);
            GRD.GRD.MouseDoubleClick += new MouseEventHandler(GRD_MouseDoubleClick);

            GRD.bCustomDelete = true;
            GRD.CustomDeleteConfirm += new KSGridMain.CustomDeleteConfirmEventHandler(GRD_CustomDeleteConfirm);

            GRD.GRD.DeletingRecord += new RowActionCancelEventHandler(GRD_DeletingRecord);
            GRD.GRD.RecordsDeleted += new EventHandler(GRD_RecordsDeleted);
            }
        /// <summary>
        /// A null set clears and disables the control; otherwise the table is bound, its columns
        /// configured by key, and the check boxes set from the plotter's graphs.
        /// </summary>
        public void SetDataset(DataSet pDS)
            {
            DS = pDS;
            if (DS == null)
                {
                GRD.ClearGrid();
                this.Enabled = false;
                return;
                }
            this.Enabled = true;

            this.SuspendLayout();
            // The rows already in the set are not new: their check states follow the graphs'
            // Visible flags below.
            LastRowCount = DS.Tables[TableName].Rows.Count;
            GRD.SetDataset(DS, TableName);

            GridEXColumn col;

            GridEXTable table = GRD.GRD.Tables[TableName];

            col = table.Columns["Key"];
            col.Visible = false;
            col.EditType = EditType.NoEdit;
            col.ShowInFieldChooser = false;
            col.Position = 0;

            col = table.Columns["Visible"];
            col.Caption = Properties.Resources.GL01;
            col.AllowSize = false;
            // Makes this column the row check box whose changes GRD_RowCheckStateChanged handles.
            col.ActAsSelector = true;
            col.EditType = EditType.CheckBox;
            col.Width = 50;
            col.Position = 1;

            col = table.Columns["Color"];
            col.Caption = Properties.Resources.GL02;
            // Cells of this column are painted by GRD_DrawGridArea.
            col.OwnerDrawnMode = ColumnOwnerDrawnMode.Cells;
            col.EditType = EditType.NoEdit;
            col.AllowSize = false;
            col.Width = 50;
            col.Position = 2;

            col = table.Columns["Description"];
            col.Caption = Properties.Resources.GL03;
            col.EditType = EditType.NoEdit;
            col.Position = 3;

            // Therm stays hidden in the grid; ShowTherm shows it in the main form's text box
            // instead.
            col = table.Columns["Therm"];
            col.Caption = "Therm";
            col.Visible = false;
            col.EditType = EditType.NoEdit;
            col.Position = 4;

            GRD.GRD.AllowColumnDrag = false;
            GRD.Title = "";
            GRD.Title2 = "";
            GRD.Title3 = "";
            GRD.GRD.GridLines = GridLines.Both;

            GRD.AllowAddNew = false;
            GRD.AllowDelete = true;
            GRD.AllowEdit = true;
            GRD.GRD.ColumnAutoResize = true;
            GRD.SetSelectable();
            this.GRD.GRD.CellToolTip = CellToolTip.Automatic;

            this.ResumeLayout();
            ShowTherm();


            // Runs after binding so grid rows exist; only rows whose key names a Visible graph of
            // the current plotter are checked, and nothing is changed when there is no plotter.
            string skey = "";
            var rows = GRD.GRD.GetRows();
            var p = Program.fMainForm.CurrentPlotter;
            if (p != null)
                {
                foreach (Janus.Windows.GridEX.GridEXRow row in rows)
                    {
                    skey = Strings.GetSafeString(row.Cells["Key"].Value);
                    if (p.Graphs.ContainsKey(skey) && p.Graphs[skey].Visible)
                        {
                        row.CheckState = RowCheckState.Checked;
                        }
                    }
                }


            }

        /// <summary>
        /// A double click on a Color cell opens a colour dialog and, on OK, recolours the graph,
        /// redraws the plot and stores the new hex value in the cell; on a Description cell it
        /// switches the main form's panel.
        /// </summary>
        private void GRD_MouseDoubleClick(object sender, MouseEventArgs e)
            {
            if (!this.bAllowDoubleclick)
                {
                return;
                }
            
            if (GRD.GRD.HitTest(e.X, e.Y) == GridArea.Cell)
                {
                switch (GRD.GRD.CurrentColumn.Key)
                    {
                    case "Color":
                        ColorDialog dlg = new ColorDialog();
                        dlg.FullOpen = true;
                        dlg.AnyColor = true;
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                            {
                            string key = Strings.GetSafeString(GRD.CurrentValue("Key"));
                            // The colour is applied only if the row's key still names a graph of
                            // the current plotter.
                            if (Program.fMainForm.CurrentPlotter.Graphs.ContainsKey(key))
                                {
                                Program.fMainForm.CurrentPlotter.Graphs[key].GraphColor = dlg.Color;
                                Program.fMainForm.CurrentPlotter.InvalidatePlot();
                                GRD.GRD.CurrentRow.Cells["Color"].Value = modHexColor.Color2Hex(dlg.Color);
                                GRD.GRD.Update();
                                }
                            }
                        dlg.Dispose();
                        dlg = null;
                        // Set whether or not the dialog returned OK, blocking double clicks until
                        // the timer ticks.
                        bAllowDoubleclick = false;
                        timer_doubleclick.Enabled = true;
                        break;
                    case "Description":
                        Program.fMainForm.uiPanel4.SelectPanel(Program.fMainForm.uiPanel7, false);
                        break;

                    }
                }
            }

        /// <summary>
        /// Redraws once after the grid has removed its rows, so deleted graphs disappear from the
        /// plot.
        /// </summary>
        private void GRD_RecordsDeleted(object sender, EventArgs e)
            {
            Program.fMainForm.CurrentPlotter.InvalidatePlot();

            }

        /// <summary>
        /// The answer from Program.QuestionMsgBox becomes the grid's confirm result.
        /// </summary>
        private void GRD_CustomDeleteConfirm(ref DialogResult Result)
            {
            Result = Program.QuestionMsgBox(Resources.DeleteGraphQuestion);
            }

        /// <summary>
        /// For each row the grid deletes, removes the graph with that key from the plotter; keys
        /// the plotter does not hold are skipped.
        /// </summary>
        private void GRD_DeletingRecord(object sender, RowActionCancelEventArgs e)
            {
            string szGraph = Strings.GetSafeString(e.Row.Cells["Key"].Value);
            if (Program.fMainForm.CurrentPlotter.Graphs.ContainsKey(szGraph))
                {
                Program.fMainForm.CurrentPlotter.Graphs.Remove(szGraph);
                }
            }

        private void GRD_RowCheckStateChanged(object sender, RowCheckStateChangeEventArgs e)
            {
            // With no row given, every graph in the plotter, not only the listed ones, gets the
            // same Visible flag, followed by one redraw.
            if (e.Row == null)
                {
                foreach (var item in Program.fMainForm.CurrentPlotter.Graphs.Values)
                    {
                    item.Visible = e.CheckState == RowCheckState.Checked;
                    }
                Program.fMainForm.CurrentPlotter.InvalidatePlot();
                return;
                }
            // Only record rows map to graphs; other row types are ignored.
            if (e.Row.RowType != RowType.Record)
                {
                return;
                }
            string szGraph = Strings.GetSafeString(e.Row.Cells["Key"].Value);
            if (Program.fMainForm.CurrentPlotter.Graphs.ContainsKey(szGraph))
                {
                Program.fMainForm.CurrentPlotter.Graphs[szGraph].Visible = (e.CheckState == RowCheckState.Checked);
                Program.fMainForm.CurrentPlotter.InvalidatePlot();
                }
            }

        private void GRD_RowCountChanged(object sender, EventArgs e)
            {

            // Only the last row is checked: going from 3 to 5 rows checks row 4 alone, while
            // dropping to 2 just stores 2.
            if (GRD.GRD.RowCount > LastRowCount)
                {
                GRD.GRD.GetRow(GRD.GRD.RowCount - 1).CheckState = RowCheckState.Checked;
                }
            LastRowCount = GRD.GRD.RowCount;

            // All four commands are enabled exactly when the grid has at least one row.
            InheritableBoolean CanDo = Program.JanusBool(GRD.GRD.RowCount > 0);
            mnuClear.Enabled = CanDo;
            mnuDelete.Enabled = CanDo;
            mnuRecalculate.Enabled = CanDo;
            mnuRecalculateAll.Enabled = CanDo;

            }

        /// <summary>
        /// Paints the owner-drawn Color cell as a bar in the stored colour over the normal
        /// background.
        /// </summary>
        private void GRD_DrawGridArea(object sender, DrawGridAreaEventArgs e)
            {
            e.PaintBackground();
            string szColor = Strings.GetSafeString(e.Row.Cells["Color"].Value);
            Color aColor = modHexColor.Hex2Color(szColor, Color.Tomato);
            var brush = new SolidBrush(aColor);
            try
                {
                Rectangle r = new Rectangle(e.Bounds.Location, e.Bounds.Size);
                // Shrinks 4 px on the left and right and (Height-2)/2 on top and bottom; a 20 px
                // cell gives -9 each way, leaving a bar 2 px high and 8 px narrower than the cell.
                r.Inflate(-4, -((e.Bounds.Height - 2) / 2));

                e.Graphics.FillRectangle(brush, r);
                }
            catch { }
            brush.Dispose();
            e.Handled = true;

            }

        #region "CommandBars"

        /// <summary>
        /// After a Yes, removes all graphs from the plotter and resets the Therm text box and the
        /// evaluator.
        /// </summary>
        private void mnuClear_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
            {

            if (Program.QuestionMsgBox(Resources.DeleteAllGraphsQuestion) != DialogResult.Yes)
                {
                return;
                }
            Program.fMainForm.CurrentPlotter.ClearGraphs();
            Program.fMainForm.txtFXTherm.Text = "";
            Program.fMainForm.ucEvaluator1.Reset();
            }

        private void mnuDelete_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
            {
            // Deletion goes through the grid, so GRD_DeletingRecord and GRD_RecordsDeleted update
            // the plotter.
            GRD.GRD.Delete();
            Program.fMainForm.ucEvaluator1.Reset();
            }

        /// <summary>
        /// Empties the table's rows and resets the Therm text and evaluator; the plotter's graph
        /// collection is not touched here.
        /// </summary>
        public void Clear()
            {
            DS.Tables[TableName].Clear();
            Program.fMainForm.txtFXTherm.Text = "";
            Program.fMainForm.ucEvaluator1.Reset();
            }
        /// <summary>
        /// Removes rows and graphs of the given subtype; rows whose key the plotter lacks are kept.
        /// </summary>
        public void ClearSubType(GraphSubTypes SubType)
            {
            string szKey;

            ArrayList graphrows = new ArrayList();
            ArrayList graphkeys = new ArrayList();

            // Matches are gathered first and removed afterwards, because removing rows from the
            // collection while enumerating it would throw.
            foreach (DataRow row in DS.Tables[TableName].Rows)
                {
                szKey = Strings.GetSafeString(row["Key"]);              
                if (Program.fMainForm.CurrentPlotter.Graphs.ContainsKey(szKey) && Program.fMainForm.CurrentPlotter.Graphs[szKey].GraphSubType == SubType)
                {
                    graphrows.Add(row);
                    graphkeys.Add(szKey);
                }
            }
            foreach (object item in graphrows)
                {
                DS.Tables[TableName].Rows.Remove((DataRow)item);
                }
            foreach(object item in graphkeys)
                {
                Program.fMainForm.CurrentPlotter.Graphs.Remove((string)item);
                }
            Program.fMainForm.CurrentPlotter.InvalidatePlot();

            }
        public void ShowTherm()
            {
            // Takes Therm from the grid's current row.
            string szTherm = Strings.GetSafeString(GRD.CurrentValue("Therm"));
            Program.fMainForm.txtFXTherm.Text = szTherm;
            }

        #endregion

        /// <summary>
        /// Keeps the Therm text box and the evaluator's graph in step with the selected row; the
        /// evaluator gets null when the row's key names no graph.
        /// </summary>
        private void GRD_RowChange(int LastRow)
            {
            ShowTherm();
            Program.fMainForm.ucEvaluator1.graph = CurrentGraph();
            }

        /// <summary>
        /// Ends the pause set after the colour dialog, allowing double clicks again.
        /// </summary>
        private void timer_doubleclick_Tick(object sender, EventArgs e)
            {
            this.bAllowDoubleclick = true;
            }

        /// <summary>
        /// Looks up the graph for the current row's key; an empty or unknown key gives null.
        /// </summary>
        public GraphBase CurrentGraph()
            {
            string key = Strings.GetSafeString(GRD.CurrentValue("Key"));
            if (key == "")
                {
                return null;
                }
            var p = Program.fMainForm.CurrentPlotter;
            if (p.Graphs.ContainsKey(key))
                {
                return p.Graphs[key];
                }
            return null;

            }

        /// <summary>
        /// Re-runs Init for one graph on the plotter's point table; keepRange keeps a crossing
        /// graph's own X range instead of the visible one.
        /// </summary>
        public void RecalculateGraph(GraphBase graph, bool keepRange = false)
            {           
            if (graph == null || Program.fMainForm.CurrentPlotter == null)
                {
                return;
                }
            // Callers clear Calc2Cancel again in their finally blocks.
            Program.fMainForm.Calc2Cancel = graph;
            var dt = Program.fMainForm.CurrentPlotter.TBLPoints;
            int ListID = graph.ListID;
             if (ListID == 0)
                {
                // A ListID of 0 means the list currently chosen in the point editor is used.
                ListID = Program.fMainForm.ucPointEdit1.CurrentListID;
                }
             // Crossing graphs are limited to the X range visible now, so their result depends on
             // the current zoom; keepRange (the first calculation) leaves the dialog's range.
             if (graph is CrossingBase && !keepRange)
                 {
                 ((CrossingBase)graph).MinX = Program.fMainForm.CurrentPlotter.XMinView;
                 ((CrossingBase)graph).MaxX = Program.fMainForm.CurrentPlotter.XMaxView;
                 }
             if (graph.SupportsThreaded)
                 {
                 // Runs on the default scheduler with the program's cancellation token; if the
                 // token is already cancelled the task never runs Init.
                 Task aTask = Task.Factory.StartNew(() =>
                 {
                     // The pool thread sets the wait cursor through SynchronizedInvoke on this
                     // control's thread.
                     SynchronizedInvoke.Invoke(this, (System.Action)delegate { Program.CursorWait(); });
                     graph.Init(dt, ListID);
                 }, Program.CancelTokenSource.Token, TaskCreationOptions.None, TaskScheduler.Default);
                 Program.CursorWait();
                 // Waits while still pumping messages, so the window keeps repainting during the
                 // calculation.
                 Program.fMainForm.WaitWithPumping(aTask);             
                 if (aTask != null)
                     {
                     try
                         {
                         // Errors from disposing the finished task are ignored.
                         aTask.Dispose();
                         aTask = null;
                         }
                     catch (Exception)
                         {
                         }
                     }
                 }
             else
                 {
                 graph.Init(dt, ListID);
                 }


            // Runs after Init has finished, on the calling thread, so the row gets the new Therm.
            UpdateTherm(graph);

            Program.fMainForm.CurrentPlotter.InvalidatePlot();
            }
        /// <summary>
        /// Recalculates only the graph of the current row; without one it returns before any GUI
        /// change.
        /// </summary>
        public void Recalculate()
            {
            GraphBase aGraph = CurrentGraph();
            if (aGraph == null)
                {
                return;
                }
            Program.CursorWait();
            Program.ResetCancellation();
            Program.fMainForm.ShowStatus(Resources.CalculatingCancel, true);
            Program.fMainForm.EnableGUI(false);

            try
                {
                RecalculateGraph(aGraph);
                }
            finally
                {
                // The GUI is re-enabled and the status reset even when no graph could be
                // recalculated, or its calculation failed.
                Program.fMainForm.Calc2Cancel = null;
                Program.fMainForm.EnableGUI(true);
                Program.fMainForm.ShowStatus();
                }
            }

        private void mnuRecalculate_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
            {
            Recalculate();
            }

        /// <summary>
        /// Recalculates the graphs in table row order, skipping rows with an empty key or a key the
        /// plotter lacks.
        /// </summary>
        public void RecalculateAll()
            {
            var p = Program.fMainForm.CurrentPlotter;
            GraphBase aGraph = null;
            Program.CursorWait();
            Program.ResetCancellation();
            Program.fMainForm.ShowStatus(Resources.CalculatingCancel, true);
            Program.fMainForm.EnableGUI(false);
            try
                {
            foreach (DataRow row in DS.Tables[TableName].Rows)
                {
                string key = row["Key"].SafeString();
                if (key == "")
                    {
                    continue;
                    }
                aGraph = null;
                if (p.Graphs.ContainsKey(key))
                    {
                        aGraph = p.Graphs[key];
                        RecalculateGraph(aGraph);
                    }
                  // Cancellation is checked after each row, so the graph in progress finishes
                  // before the loop stops.
                  if (Program.IsCancellationRequested)
                      {
                      break;
                      }
                }
                }
            finally
                {
            // Always restores the GUI and status, also after cancellation or an exception.
            Program.fMainForm.Calc2Cancel = null;
            Program.fMainForm.EnableGUI(true);
            Program.fMainForm.ShowStatus();
                }
            }

        private void mnuRecalculateAll_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
            {
            RecalculateAll();
            }
        }
    }
