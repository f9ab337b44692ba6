/*
 * Hosts the plot area beneath a command bar and owns the DataSet whose Points, PointLists, Graphs
 * and InterpolatedValues tables the plotter works on, handing the Points table to the plot area as
 * its TBL. Toolbar clicks go to the plot area's zoom, fit and edit-mode calls, to the properties
 * dialog, and to undo and redo. Point-count and mouse-coordinate events come back from the plot
 * area to refresh menu states or to be raised again to this control's listeners. Before each item
 * change the plot area announces, the current ranges, view state and point tables are written into
 * the history proxy and pushed onto the undo history; Undo and Redo step that history and then
 * reload the live tables from the proxy. New point rows take their list ID from the main form's
 * point editor, and several actions also update the main form's graph list, evaluator and tabs, so
 * Program.fMainForm must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Threading;

using KS.VisualStyles;
using GenericUndoRedo;

namespace InterReg
{
    /// <summary>
    /// Hauptblatt des Programms. Oben in der untersten Menueleiste stehen alle wichtigen Funktionen zur Darstellung zur Verf ung.
    /// </summary>
    public partial class ucPlotter : VistaControl, IPointlistHistoryProxy
    {
        /// <summary>
        /// Carries the mouse position already formatted as text, as the plot area hands it over.
        /// </summary>
        public delegate void MouseCoordChangedEventHandler(string X, string Y);
        /// <summary>
        /// Backing delegate for the event below; it stays null until a handler is added, which
        /// ucPlotArea1_MouseCoordChanged checks before raising.
        /// </summary>
        private MouseCoordChangedEventHandler MouseCoordChangedEvent;
        public event MouseCoordChangedEventHandler MouseCoordChanged
        {
            add { MouseCoordChangedEvent += value; }
            remove { MouseCoordChangedEvent -= value; }
        }

        /// <summary>
        /// Value range set in the properties dialog; CenterGraph derives the plot area's ranges and
        /// centre from these four limits, and they are saved and restored with each undo point.
        /// </summary>
        public double XMin = -10;
        public double XMax = 10;
        public double YMin = -10;
        public double YMax = 10;

        public string GraphTitle = "Graph 1";

        public StepSizes DefaultStepSize;

        /// <summary>
        /// Set to true after every item change in the plot area and after the properties dialog is
        /// confirmed; it is copied into the history proxy with each undo point.
        /// </summary>
        bool m_Modified = false;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Modified
        {
            get { return m_Modified; }
            set { m_Modified = value; }
        }

        /// <summary>
        /// Receives the snapshot values for each undo point; GetHistoryProxyValues reads from
        /// whatever proxy this field holds after a history step.
        /// </summary>
        PointlistHistoryProxy m_PointlistHistoryProxy = new PointlistHistoryProxy();

        DataSet m_DS;

        /// <summary>
        /// Stellt die Undo-Funktion bereit. Es wird nur das Plottertabellenobjekt in Pointlistdatenobjekt SpeicherBOX gespeichert.
        /// Die Wiederherstellung erfolgt immer im Dataset m_DS.
        /// Die Speicherung der Daten des Plotteravatars erfolgt über PlotterHistoryProxy
        /// </summary>
        UndoRedoHistory<IPointlistHistoryProxy> historyPoints;

        /// <summary>
        /// Serialises snapshot, clear, undo and redo so that no two of them work on the history at
        /// the same time.
        /// </summary>
        object HistoryLock = new object();

        public ucPlotter()
        {
            InitializeComponent();
            
            // Only the command's check state is set here; the plot area's own EditMode is not
            // touched.
            mnuMoveMode.Checked = Janus.Windows.UI.InheritableBoolean.True;            
            // BeforeItemChange fires ahead of an edit, so the undo point records the state before
            // it; ItemChanged afterwards only marks the data modified.
            ucPlotArea1.BeforeItemChange += new EventHandler(ucPlotArea1_BeforeItemChange);
            ucPlotArea1.ItemChanged += new EventHandler(ucPlotArea1_ItemChanged);
            
            // The history is built over this control itself, which implements
            // IPointlistHistoryProxy.
            historyPoints = new UndoRedoHistory<IPointlistHistoryProxy>(this);
        }

        private void ucPlotArea1_BeforeItemChange(object sender, EventArgs e)
        {
            HistorySetUndoPoint();
        }

        private void ucPlotArea1_ItemChanged(object sender, EventArgs e)
        {
            m_Modified = true;
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphList Graphs
        {
            get {
                // Hier nur durchreichen
                return ucPlotArea1.Graphs;
            }
            set {
                ucPlotArea1.Graphs = value;
            }
        }

        #region Dataset
        
        /// <summary>
        /// Zwischenspeicher der am Plotter darzustellenden Punktelisten sowie zum Abgleich darzustellender Interpolationswerte
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Data.DataSet DS
        {
            get { return m_DS; }
            // Setting a new set disposes the old one first, so a caller must not go on using the
            // previous DataSet afterwards.
            set
            {
                if (m_DS != null)
                {                    
                    m_DS.Dispose();
                }

                m_DS = value;

                // A null set, or one lacking any of the four required tables, is not kept.
                if ((m_DS == null) || (!m_DS.Tables.Contains("Points")) || (!m_DS.Tables.Contains("PointLists")) || (!m_DS.Tables.Contains("InterpolatedValues")) || (!m_DS.Tables.Contains("Graphs")))
                {
                    // The incomplete incoming set is disposed as well, then InitDataSet replaces
                    // it with a freshly built set and empties the history.
                    if (m_DS != null)
                        m_DS.Dispose();
                    InitDataSet();
                }
                else
                {
                    // A complete set brought in gets the new-row rules of the tables built here.
                    m_DS.Tables["Points"].TableNewRow += new DataTableNewRowEventHandler(Points_TableNewRow);
                    // The points handler is hooked on the line above; both handlers are needed
                    // here because InitDataTablePoints hooks them only on tables it builds itself.
                    m_DS.Tables["PointLists"].TableNewRow += new DataTableNewRowEventHandler(Lists_TableNewRow);
                }

                // Runs on both branches, so the plot area always ends up drawing from the Points
                // table of the set now held.
                ucPlotArea1.TBL = m_DS.Tables["Points"];

            }
        }

        public DataTable TBLPoints
        {
            get
            {
                // Yields null when no DataSet exists, because the null dereference is caught; a
                // set without a Points table also gives null, as the table collection returns null
                // for a missing name.
                try 
                {
                    return m_DS.Tables["Points"];
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public AxisDataTypes XAxisDataType
        {
            get
            {
                return ucPlotArea1.XAxisDataType;
            }
            set
            {
                ucPlotArea1.XAxisDataType = value;
            }
        }

        public string StringFormatX
        {
            get
            {
                return ucPlotArea1.StringFormatX;
            }
            set
            {
                ucPlotArea1.StringFormatX = value;
            }
        }

        public string StringFormatY
        {
            get
            {
                return ucPlotArea1.StringFormatY;
            }
            set
            {
                ucPlotArea1.StringFormatY = value;
            }
        }

        public int DefaultCurveWidth
        {
            get
            {
                return ucPlotArea1.DefaultCurveWidth;
            }
            set
            {
                ucPlotArea1.DefaultCurveWidth = value;
            }
        }

        /// <summary>
        /// The ID is always written as 1 after NewRow, overriding any ID that Lists_TableNewRow
        /// computed; once the relation exists, calling this while a list with ID 1 is present
        /// breaks the unique constraint on ID and Rows.Add throws.
        /// </summary>
        public void AddStandardPointListRow()
        {
            DataRow Row = m_DS.Tables["PointLists"].NewRow();
            Row["ID"] = 1;                        
            Row["ValueType"] = 0;
            Row["ListName"] = Properties.Resources.PLOT01; ;
            
            m_DS.Tables["PointLists"].Rows.Add(Row);             
        }

        /// <summary>
        /// Rebuilds the Points and PointLists tables from scratch, dropping all points and lists,
        /// with the X column typed after the current XAxisDataType.
        /// </summary>
        public void InitDataTablePoints()
        {
            if (m_DS.Tables.Contains("Points"))
            {
                m_DS.Tables["Points"].Clear();
                // The relation must go before the Points table, since a table still tied by a
                // relation cannot be removed from the DataSet.
                m_DS.Relations.Remove("Points_Points2PointLists");
                m_DS.Tables.Remove("Points");
            }

            if (m_DS.Tables.Contains("PointLists"))
            {
                m_DS.Tables["PointLists"].Clear();
                m_DS.Tables.Remove("PointLists");
            }

            DataTable dt = new DataTable("Points");
            // Numeric axes store X as Double; every other axis type stores X as DateTime.
            if (XAxisDataType == AxisDataTypes.axNumeric)
                dt.Columns.Add("X", System.Type.GetType("System.Double"));
            else
                dt.Columns.Add("X", System.Type.GetType("System.DateTime"));
            dt.Columns.Add("Y", System.Type.GetType("System.Double"));
            dt.Columns.Add("ListID", System.Type.GetType("System.Int32"));
            dt.Columns["X"].AllowDBNull = false;
            dt.Columns["Y"].AllowDBNull = false;
            // This default of 1 is replaced at once by Points_TableNewRow, which sets the point
            // editor's current list ID on every new row.
            dt.Columns["ListID"].DefaultValue = 1;
            dt.Columns["ListID"].AllowDBNull = false;
            // The primary key on X and ListID allows one point per X value within a list, while
            // different lists may share an X value; adding a second point at the same X in the
            // same list throws.
            DataColumn[] pk = { dt.Columns["X"], dt.Columns["ListID"] };
            dt.Constraints.Add("XUnique", pk, true);
            m_DS.Tables.Add(dt);
            // The plot area is pointed at the new table straight away, as the old one was removed
            // from the set.
            ucPlotArea1.TBL = dt;
            dt.TableNewRow += new DataTableNewRowEventHandler(Points_TableNewRow);
            
            dt = new DataTable("PointLists");
            dt.Columns.Add("ID", System.Type.GetType("System.Int32"));
            dt.Columns.Add("ValueType", System.Type.GetType("System.Int32"));
            dt.Columns.Add("ListName", System.Type.GetType("System.String"));
            dt.Columns.Add("Color", System.Type.GetType("System.String"));
            dt.Columns.Add("Visible", System.Type.GetType("System.Boolean"));
            m_DS.Tables.Add(dt);
            dt.Columns["ValueType"].DefaultValue = 0;
            // Colours are stored as hex strings, so the default is converted from the colour
            // value.
            dt.Columns["Color"].DefaultValue = modHexColor.Color2Hex(Color.Coral);
            dt.Columns["Visible"].DefaultValue = true;
            
            // The standard list is added before the ID handler is hooked and before the relation
            // exists, so the first list gets ID 1 directly.
            AddStandardPointListRow();
            
            dt.TableNewRow += new DataTableNewRowEventHandler(Lists_TableNewRow);
            // The relation ties each point's ListID to a list ID and, with constraints created,
            // makes list IDs unique; the cascade rule below deletes all points of a list when the
            // list row is deleted.
            DataRelation dr = m_DS.Relations.Add("Points_Points2PointLists", m_DS.Tables["PointLists"].Columns["ID"], m_DS.Tables["Points"].Columns["ListID"], true);
            dr.ChildKeyConstraint.DeleteRule = Rule.Cascade;            
        }

        /// <summary>
        /// Builds a new DataSet with all four tables the DS setter requires, so a set made here
        /// always passes that check.
        /// </summary>
        public void InitDataSet()
        {
            // The history is cleared before and after the rebuild so no undo step can bring back
            // tables of the discarded set.
            HistoryClear();

            m_DS = new DataSet("PointData");

            InitDataTablePoints();
            
            DataTable dt = new DataTable("Graphs");
            dt.Columns.Add("Key", System.Type.GetType("System.String"));
            dt.Columns.Add("Visible", System.Type.GetType("System.Boolean"));
            dt.Columns.Add("Color", System.Type.GetType("System.String"));
            dt.Columns.Add("Description", System.Type.GetType("System.String"));
            dt.Columns.Add("Therm", System.Type.GetType("System.String"));
            dt.Columns["Key"].AllowDBNull = false;
            // Graph keys must be present and unique; adding a second graph row with the same key
            // throws.
            dt.Columns["Key"].Unique = true;
            dt.Columns["Visible"].DefaultValue = true;
            m_DS.Tables.Add(dt);

            dt = new System.Data.DataTable("InterpolatedValues");

            // X is typed the same way as in the Points table, Double for numeric axes and DateTime
            // otherwise, and must be unique.
            if (XAxisDataType == AxisDataTypes.axNumeric)
            {
                dt.Columns.Add("X", System.Type.GetType("System.Double"));
            }
            else
            {
                dt.Columns.Add("X", System.Type.GetType("System.DateTime"));
            }

            dt.Columns.Add("Y", System.Type.GetType("System.Double"));
            dt.Columns["X"].AllowDBNull = false;
            dt.Columns["Y"].AllowDBNull = false;
            dt.Columns["X"].Unique = true;
            m_DS.Tables.Add(dt);

            HistoryClear();

            // Updates menu states for the now empty tables and the empty history.
            EnableControls();
        }

#endregion

        /// <summary>
        /// Re-evaluated whenever the point count changes and after each undo point, undo or redo.
        /// </summary>
        public void EnableControls()
        {
            // Wenn kein Eintrag in der Tabelle -> Bearbeitungsfunktionen ausblenden
            int count = ucPlotArea1.CurrentNumberOfPoints;
            // Fitting needs a spread of values, so the three fit commands are enabled only from
            // two points on; with zero or one point they are disabled.
            mnuAutoAdjustWidth.Enabled = Program.JanusBool(count > 1);
            mnuAutoAdjustHight.Enabled = Program.JanusBool(count > 1);
            mnuAutoAdjustAll.Enabled = Program.JanusBool(count > 1);

            mnuUndo.Enabled = Program.JanusBool(CanUndo);
            mnuRedo.Enabled = Program.JanusBool(CanRedo);
        }


        private void ucPlotArea1_PointCountChanged()
        {
            EnableControls();
        }

        /// <summary>
        /// Every new point row is assigned to the list currently chosen in the main form's point
        /// editor.
        /// </summary>
        private void Points_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["ListID"] = Program.fMainForm.ucPointEdit1.CurrentListID;
        }


        /// <summary>
        /// Called by NewRow before the row is added, so the new row itself does not count in the
        /// maximum; for IDs 1, 2 and 5 the new ID is 6.
        /// </summary>
        private void Lists_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            
            // The new ID is the highest ID plus one, so IDs left by deleted rows are not reused
            // while a higher one is still in use; an empty table starts at 1.
            object maxID = e.Row.Table.Compute("MAX(ID)", "");
            e.Row["ID"] = (maxID is DBNull ? 0 : Convert.ToInt32(maxID)) + 1;
        }


        public void InvalidatePlot()
        {
            ucPlotArea1.Refresh();
        }

        /// <summary>
        /// UseSameName decides whether the graph list replaces an entry of the same name or appends
        /// one; the plot area receives the same flag.
        /// </summary>
        public void AddGraph(GraphBase graph, Boolean UseSameName)
        {
            ucPlotArea1.AddGraph(graph, UseSameName);

            if (UseSameName)
            { // Graph durch ersetzen
                Program.fMainForm.ucGraphList1.AddGraphUseSameName(graph);
            }
            else
            { // Graph hinzufügen
                Program.fMainForm.ucGraphList1.AddGraph(graph);
            }
            
            // The evaluator takes the new graph only while its panel is the selected one in the
            // main form.
            if (Program.fMainForm.uiPanel4.SelectedPanel.Name == Program.fMainForm.uiPanelEvaluator.Name)
            {
                Program.fMainForm.ucEvaluator1.graph = graph;                
            }            
            
            InvalidatePlot();
        }
        
        /// <summary>
        /// Clears graphs both in the plot area and in the main form's graph list so the two stay
        /// matched.
        /// </summary>
        public void ClearGraphs()
        {
            ucPlotArea1.ClearGraphs();
            InvalidatePlot();

            Program.fMainForm.ucGraphList1.Clear();

        }

        #region Menueleiste

        private void mnuZoomCenter_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            CenterGraph();
        }


        private void mnuZoomIn_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucPlotArea1.ZoomIn();
        }


        private void mnuZoomOut_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucPlotArea1.ZoomOut();
        }


        private void mnuZoomOriginal_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucPlotArea1.ZoomOriginal();
        }


        /// <summary>
        /// Passes the plot area's mouse coordinates on to this control's own listeners, if any are
        /// attached.
        /// </summary>
        private void ucPlotArea1_MouseCoordChanged(string X, string Y)
        {
            if (MouseCoordChangedEvent != null)
                MouseCoordChangedEvent(X, Y);
        }

        /// <summary>
        /// Ermittelt X-Wert am linken Rand
        /// </summary>
        public double XMinView
        {
            get
            {
                // Converts the client x position 0, the left edge of the plot area, into a data x
                // value.
                return ucPlotArea1.Client2PointX(0, ucPlotArea1.Bounds);
            }
        }

        /// <summary>
        /// Ermittelt X-Wert am rechten Rand
        /// </summary>
        public double XMaxView
        {
            get
            {                        
                // Converts the client x position equal to the plot area's width, its right edge,
                // into a data x value.
                return ucPlotArea1.Client2PointX(ucPlotArea1.Bounds.Width, ucPlotArea1.Bounds);
            }
        }

        /// <summary>
        /// Resets the view to the full XMin..XMax and YMin..YMax range and shifts it so the middle
        /// of that range sits in the middle of the plot area.
        /// </summary>
        public void CenterGraph()
        {
            ucPlotArea1.xRange = XMax - XMin;
            ucPlotArea1.yRange = YMax - YMin;

            //Setzt die Verschiebung des Zeichenbereiches auf 0=Mittelpunkt
            ucPlotArea1.CenterPoint = new Point(0, 0);
            // With the shift reset to zero, Point2Client gives the unshifted client position of
            // the range midpoint; for XMin -10 and XMax 10 the midpoint x is 20 / 2 - 10 = 0.
            ucPlotArea1.CenterPoint = ucPlotArea1.Point2Client(ucPlotArea1.xRange / 2 + XMin, ucPlotArea1.yRange / 2 + YMin, ucPlotArea1.Bounds);

            //Berechnung der Verschiebung des Verschiebung des Zeichenbereiches im
            //Fenster derart, dass der aktuelle Inhalt mittig im Fenster liegt.
            ucPlotArea1.CenterPoint = (new Point(ucPlotArea1.Width / 2 - ucPlotArea1.CenterPoint.X, ucPlotArea1.Height / 2 - ucPlotArea1.CenterPoint.Y));

            // Invalidate only queues the repaint of the plot area.
            ucPlotArea1.Invalidate();
        }

        /// <summary>
        /// Fills the settings dialog with the current values, shows it modally and applies the
        /// values only when the dialog reports OK.
        /// </summary>
        private void mnuProperties_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            Boolean ifOK = false;
            // Kept before the dialog runs, because XAxisDataType is overwritten from the dialog
            // and the old type is needed to detect a change.
            AxisDataTypes OldAxisDataType = XAxisDataType;

            // Ermittle Title, Max-Werte, Min-Werte

            frmGraphSettings frm = new frmGraphSettings();
            frm.GraphTitle = GraphTitle;
            frm.XAxisDataType = XAxisDataType;
            frm.XMin = XMin;
            frm.XMax = XMax;
            frm.YMin = YMin;
            frm.YMax = YMax;
            frm.StringFormatX = StringFormatX;
            frm.StringFormatY = StringFormatY;
            frm.DrawGrid = ucPlotArea1.DrawGrid;
            frm.GridLineColor = ucPlotArea1.GridColor;
            frm.GraphFont = ucPlotArea1.Font;
            frm.CurveWidth = DefaultCurveWidth;

            VisualStyleManager1.AddControl(frm, true);

            frm.ShowDialog(this);
            Boolean ifRefreshData = false;
            Boolean ifHistoryClear = false;
            ifOK = frm.bOK;

            if (ifOK)
            {
                // Dialog abarbeiten wenn OK
                GraphTitle = frm.GraphTitle;
                Program.fMainForm.TabPlot.SelectedTab.Text = GraphTitle;
                XAxisDataType = frm.XAxisDataType;
                XMin = frm.XMin;
                XMax = frm.XMax;
                YMin = frm.YMin;
                YMax = frm.YMax;
                StringFormatX = frm.StringFormatX;
                StringFormatY = frm.StringFormatY;
                DefaultCurveWidth = frm.CurveWidth;

                ucPlotArea1.DrawGrid = frm.DrawGrid;
                // The grid colour is taken over only when the grid is switched on; otherwise the
                // previous colour stays.
                if (frm.DrawGrid)
                    ucPlotArea1.GridColor = frm.GridLineColor;
                ucPlotArea1.Font = frm.GraphFont;

                // A changed axis type clears the current graph in the main form and the plot
                // area's graphs; an unchanged type only passes the new string formats to the point
                // editor and interpolation view.
                if (OldAxisDataType != XAxisDataType)
                {
                    Program.fMainForm.InitCurrentGraph(true); // Graph löschen für neue Art der Darstellung
                    ucPlotArea1.ClearGraphs();
                    ifHistoryClear = true;
                }
                else
                {
                    Program.fMainForm.ucPointEdit1.SetStringFormats(StringFormatX, StringFormatY);
                    Program.fMainForm.ucInterValues1.SetStringFormats(StringFormatX, StringFormatY);
                }
                
                // The dialog decides whether the value range changed; together with an axis type
                // change this resets zoom and centres the graph below.
                ifRefreshData = frm.RangeChanged();                
            }
            // The dialog is disposed before redrawing, and Update finishes painting the area it
            // covered.
            frm.Dispose();
            frm = null;
            Update(); // Neuzeichnen ferig stellen

            if (ifOK)
            {
                // Gefordertes Redraw und Refresh
                if (ifRefreshData || ifHistoryClear)
                {
                    ucPlotArea1.ZoomOriginal();
                    CenterGraph(); // zentrieren wenn der Wertebereich geändert wurde
                }              
                
                
                // Any confirmed dialog marks the data modified, even when no value was changed.
                m_Modified = true;
                InvalidatePlot();
            }

        }


        private void mnuAutoAdjustWidth_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucPlotArea1.ZoomToFitX();
        }

        private void mnuAutoAdjustHight_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucPlotArea1.ZoomToFitY();
        }

        private void mnuAutoAdjustAll_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ucPlotArea1.ZoomToFit();
        }

        /// <summary>
        /// The three mode commands act as one choice: checking one unchecks the other two toolbar
        /// buttons and sets the plot area's mode, unchecking it leaves the plot area with no edit
        /// mode.
        /// </summary>
        private void mnuPaintMode_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (e.Command.IsChecked)
            {
                mnuEraseMode1.IsChecked = false;
                mnuMoveMode1.IsChecked = false;
                ucPlotArea1.EditMode = ucPlotArea.PlotterEditModes.editPaint;
            }
            else
            {
                ucPlotArea1.EditMode = ucPlotArea.PlotterEditModes.editNone;
            }
        }

        private void mnuEraseMode_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (e.Command.IsChecked)
            {
                mnuMoveMode1.IsChecked = false;
                mnuPaintMode1.IsChecked = false;
                ucPlotArea1.EditMode = ucPlotArea.PlotterEditModes.editErase;
            }
            else
            {
                ucPlotArea1.EditMode = ucPlotArea.PlotterEditModes.editNone;
            }
        }

        private void mnuMoveMode_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (e.Command.IsChecked)
            {
                mnuEraseMode1.IsChecked = false;
                mnuPaintMode1.IsChecked = false;
                ucPlotArea1.EditMode = ucPlotArea.PlotterEditModes.editMove;
            }
            else
            {
                ucPlotArea1.EditMode = ucPlotArea.PlotterEditModes.editNone;
            }
        }

        /// <summary>
        /// The main form clears the current plotter; only the redraw happens here.
        /// </summary>
        private void mnuClearAll_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            Program.fMainForm.AllClearCurrentPlotter();
            InvalidatePlot();
        }
        #endregion

        #region Undo
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PointlistHistoryProxy PointlistHistoryProxy
        {
            get
            {
                return m_PointlistHistoryProxy;
            }
            set
            {
                m_PointlistHistoryProxy = value;
            }
        }

        /// <summary>
        /// Fills the history proxy with the state an undo point must keep: modified flag, value
        /// limits, the plot area's ranges, zoom, centre and bounds, both point tables and the
        /// selected list.
        /// </summary>
        private void SetHistoryProxyValues()
        {
            // With no proxy, no DataSet or no Points table there is nothing to record, and the
            // proxy keeps its earlier values.
            if ((m_PointlistHistoryProxy == null) || (m_DS == null) || (m_DS.Tables == null) || (!m_DS.Tables.Contains("Points")))
                return;
            
            m_PointlistHistoryProxy.Modified = Modified;
            
            m_PointlistHistoryProxy.XMin = XMin;
            m_PointlistHistoryProxy.XMax = XMax;
            m_PointlistHistoryProxy.YMin = YMin;
            m_PointlistHistoryProxy.YMax = YMax;

            m_PointlistHistoryProxy.xRange = ucPlotArea1.xRange;
            m_PointlistHistoryProxy.yRange = ucPlotArea1.yRange;
            m_PointlistHistoryProxy.ZoomX = ucPlotArea1.ZoomX;
            m_PointlistHistoryProxy.ZoomY = ucPlotArea1.ZoomY;
            m_PointlistHistoryProxy.CenterPoint = ucPlotArea1.CenterPoint;
            m_PointlistHistoryProxy.Bounds = ucPlotArea1.Bounds;
                       
            m_PointlistHistoryProxy.Points = m_DS.Tables["Points"];
            m_PointlistHistoryProxy.PointLists = m_DS.Tables["PointLists"];
                        
            m_PointlistHistoryProxy.SelectedListID = Program.fMainForm.ucPointEdit1.CurrentListID;
        }

        /// <summary>
        /// Restores the state held by the proxy after a history step: limits and view into the plot
        /// area, rows into the live tables.
        /// </summary>
        private void GetHistoryProxyValues()
        {
            try
            {
                // Without a proxy or its tables the live state is left unchanged.
                if ((m_PointlistHistoryProxy == null) || (m_PointlistHistoryProxy.Points == null) || (m_PointlistHistoryProxy.PointLists == null))
                    return;

                                
                XMin = m_PointlistHistoryProxy.XMin;
                XMax = m_PointlistHistoryProxy.XMax;
                YMin = m_PointlistHistoryProxy.YMin;
                YMax = m_PointlistHistoryProxy.YMax;

                ucPlotArea1.xRange = m_PointlistHistoryProxy.xRange;
                ucPlotArea1.yRange = m_PointlistHistoryProxy.yRange;
                ucPlotArea1.ZoomX = m_PointlistHistoryProxy.ZoomX;
                ucPlotArea1.ZoomY = m_PointlistHistoryProxy.ZoomY;
                ucPlotArea1.CenterPoint = m_PointlistHistoryProxy.CenterPoint;
                // The stored bounds go to OldBounds, not Bounds, so the control's current size is
                // kept.
                ucPlotArea1.OldBounds = m_PointlistHistoryProxy.Bounds;

                DataTable dt = m_DS.Tables["Points"];
                DataTable Lists = m_DS.Tables["PointLists"];

                // The list count before reloading tells whether the list combo must be refreshed
                // afterwards.
                Int32 oldCount = Lists.Rows.Count;

                // Loading is bracketed by BeginLoadData and EndLoadData, which suspend
                // notifications, index upkeep and constraint checks while rows are replaced.
                dt.BeginLoadData();
                Lists.BeginLoadData();

                // Points are cleared before their parent lists, and lists are loaded and ended
                // before points, so every restored point finds its list when constraints are
                // checked again.
                dt.Clear();
                Lists.Clear();

                // The live tables stay the same objects, which keeps the plot area's TBL reference
                // valid; only their rows are replaced from the proxy's tables.
                Lists.Load(m_PointlistHistoryProxy.PointLists.CreateDataReader(), LoadOption.OverwriteChanges);
                dt.Load(m_PointlistHistoryProxy.Points.CreateDataReader(), LoadOption.OverwriteChanges);

                Lists.EndLoadData();
                dt.EndLoadData();

                // The combo and selected list are refreshed only when the number of lists changed.
                if (Lists.Rows.Count != oldCount)
                {
                    Program.fMainForm.ucPointEdit1.RefreshPointListCombo();
                    Program.fMainForm.ucPointEdit1.CurrentListID = m_PointlistHistoryProxy.SelectedListID;
                }

                // Drops the plot area's remembered node, as the rows it referred to were replaced.
                ucPlotArea1.ResetCatchedNode();
                
            }
            catch (Exception e)
            {
                // Failures while restoring are shown in a message box and not passed on to the
                // caller.
                Program.ErrMsgBox(e.Message);
            }
        }

        /// <summary>
        /// Snapshots the current state into the proxy and pushes it onto the history, then updates
        /// the undo and redo buttons.
        /// </summary>
        public void HistorySetUndoPoint()
        {
            bool lockWasTaken = false;
            var temp = HistoryLock;
            try
            {
                // Same pattern as a lock statement: the flag tells the finally block whether the
                // monitor was really entered.
                Monitor.Enter(temp, ref lockWasTaken);
                
                SetHistoryProxyValues();
                historyPoints.Do(new PointlistHistoryProxyMemento(m_PointlistHistoryProxy));
                
                EnableControls();

            }
            finally
            {
                // if we took the lock, release the lock.
                if (lockWasTaken)
                    Monitor.Exit(temp);
            }
        }

        /// <summary>
        /// Empties the history under the same lock as snapshots, so no snapshot is pushed halfway
        /// through.
        /// </summary>
        public void HistoryClear()
        {
            bool lockWasTaken = false;
            var temp = HistoryLock;
            try
            {
                Monitor.Enter(temp, ref lockWasTaken);

                historyPoints.Clear();
            }
            finally
            {
                // if we took the lock, release the lock.
                if (lockWasTaken)
                    Monitor.Exit(temp);
            }

        }

        [Browsable(false)]
        public bool CanUndo
        {
            get {
                return historyPoints.CanUndo;
            }
        }

        [Browsable(false)]
        public bool CanRedo
        {
            get
            {
                return historyPoints.CanRedo;
            }
        }

        /// <summary>
        /// Does nothing when no undo step is available; the history is checked again once the lock
        /// is held.
        /// </summary>
        public void Undo()
        {
            if (!CanUndo)
                return;
            
            
            bool lockWasTaken = false;
            var temp = HistoryLock;
            try
            {
                Monitor.Enter(temp, ref lockWasTaken);
                Cursor.Current = Cursors.WaitCursor;

                if (historyPoints.CanUndo)
                {
                    historyPoints.Undo();
                }

                // The history step changes which state the proxy holds; this call copies that
                // state back into the tables and the plot area.
                GetHistoryProxyValues();

                //Zeichnet Grafik neu
                this.Refresh();
                Cursor.Current = Cursors.Default;

                EnableControls();


            }
            finally
            {
                // if we took the lock, release the lock.
                if (lockWasTaken)
                    Monitor.Exit(temp);
            }
        }


        /// <summary>
        /// Mirrors Undo: steps forward in the history, reloads the tables from the proxy, repaints
        /// and updates menu states.
        /// </summary>
        public void Redo()
        {
            if (!CanRedo)
                return;

            bool lockWasTaken = false;
            var temp = HistoryLock;
            try
            {
                Monitor.Enter(temp, ref lockWasTaken);
                Cursor.Current = Cursors.WaitCursor;

                if (historyPoints.CanRedo)
                {
                    historyPoints.Redo();
                }

                GetHistoryProxyValues();

                //Zeichnet Grafik neu
                this.Refresh();
                Cursor.Current = Cursors.Default;

                EnableControls();


            }
            finally
            {
                // if we took the lock, release the lock.
                if (lockWasTaken)
                    Monitor.Exit(temp);
            }
        }

        private void mnuUndo_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            Undo();
        }

        private void mnuRedo_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            Redo();
        }




#endregion

        #region Dispose

        /// <summary>
        /// Releases the DataSet, the history and the proxy before the designer components, then the
        /// base control.
        /// </summary>
        protected override void  Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_DS != null)
                {
                    m_DS.Dispose();
                    m_DS = null;
                }

                if (historyPoints != null)
                {
                    historyPoints.Clear();
                    historyPoints = null;
                }

                if (m_PointlistHistoryProxy != null)
                {
                    m_PointlistHistoryProxy.Dispose();
                    m_PointlistHistoryProxy = null;
                }

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
