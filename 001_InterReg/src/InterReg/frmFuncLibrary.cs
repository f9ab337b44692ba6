/*
 * Shows a function library kept as an XML file beside the application and lets the user add, edit
 * and delete entries, then pick one. Load calls InitData, which loads the file (or starts an empty
 * table) into the DataSet, binds it to the grid, and shows only the Title column. The Therm and
 * Description columns appear in read-only text boxes that UpdateUI refreshes on each row change.
 * Changes go through the frmFuncLibraryEdit dialog and set bDirty. OK writes the file only when
 * bDirty is set, then sets bOK so the caller can read Therm.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

using KS.Common;
using KS.GridMain;
using KS.VisualStyles;

using Janus.Windows.GridEX;

using Janus.Windows.EditControls;

using Janus.Windows.UI.Dock;

#endregion

namespace InterReg
{
    /// <summary>
    /// Summary description for frmFuncLibrary.
    /// </summary>
    public class frmFuncLibrary : VistaWindow
    {
        /// <summary>
        /// Set to true only by cmdOK_Click, after a successful save or when nothing changed; Cancel
        /// leaves it false and discards in-memory changes.
        /// </summary>
        public bool bOK;

        /// <summary>
        /// Activated fires each time the form regains focus; this flag limits the grid focus call
        /// to the first activation.
        /// </summary>
        private bool bActivated;
        /// <summary>
        /// Holds a single table, "Functions", with string columns Title, Therm and Description;
        /// LoadDataset replaces it, and it is bound to the grid.
        /// </summary>
        private DataSet DS;
        /// <summary>
        /// Becomes true after a confirmed add, a confirmed edit that changed a value, or a grid
        /// deletion, and never goes back to false; it decides whether OK writes the file.
        /// </summary>
        private bool bDirty;
        /// <summary>
        /// The last mouse-down position in grid coordinates, kept because the DoubleClick event
        /// carries no position for the hit test.
        /// </summary>
        private int MouseX;
        private int MouseY;

        private System.ComponentModel.IContainer components;

        private UIPanelManager uiPanelManager1;
        private UIPanelGroup uiPanel0;
        private UIPanelGroup uiPanel1;
        private UIPanel uiPanelButtons;
        private UIPanelInnerContainer uiPanelButtonsContainer;
        private UIPanel uiPanelGrid;
        private UIPanelInnerContainer uiPanelGridContainer;
        private UIPanel uiPanelDescription;
        private UIPanelInnerContainer uiPanelDescriptionContainer;
        private KSGridMain GRD;
        private Janus.Windows.GridEX.EditControls.EditBox txtDescription;
        private UIButton cmdHelp;
        private UIButton cmdCancel;
        private UIButton cmdOK;
        private UIPanel uiPanelTherm;
        private UIPanelInnerContainer uiPanelThermContainer;
        private Janus.Windows.GridEX.EditControls.EditBox txtTherm;
        private Janus.Windows.UI.StatusBar.UIStatusBar uiStatusBar1;
        private ImageList imageList1;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private Janus.Windows.UI.CommandBars.UICommand mnuNew;
        private Janus.Windows.UI.CommandBars.UICommand mnuEdit;
        private Janus.Windows.UI.CommandBars.UICommand mnuDelete;
        private Janus.Windows.UI.CommandBars.UICommand mnuSearch;
        private Janus.Windows.UI.CommandBars.UICommand mnuSearchMore;
        private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBar1;
        private Janus.Windows.UI.CommandBars.UICommand mnuNew1;
        private Janus.Windows.UI.CommandBars.UICommand mnuEdit1;
        private Janus.Windows.UI.CommandBars.UICommand mnuDelete1;
        private Janus.Windows.UI.CommandBars.UICommand mnuSearch1;
        private Janus.Windows.UI.CommandBars.UICommand mnuSearchMore1;

        public frmFuncLibrary()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void frmFuncLibrary_Load(object sender, EventArgs e)
        {
            InitData();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (DesignMode == true)
                { return; }

            // Minimum and maximum width both equal the current width, so the button panel keeps
            // the width it had when the form was first shown.
            uiPanelButtons.MinimumSize = new System.Drawing.Size(uiPanelButtons.Width, -1);
            uiPanelButtons.MaximumSize = new System.Drawing.Size(uiPanelButtons.Width, -1);

            uiPanelButtons.AllowResize = Janus.Windows.UI.InheritableBoolean.False;

        }

        /// <summary>
        /// The table and column names created here must match the names InitData, EditRecord,
        /// UpdateUI and Therm look up.
        /// </summary>
        private void NewDataset()
        {
            DS = new DataSet("FunctionLibrary");
            var table = new DataTable("Functions");
            table.Columns.Add(new DataColumn("Title", Type.GetType("System.String")));
            table.Columns.Add(new DataColumn("Therm", Type.GetType("System.String")));
            table.Columns.Add(new DataColumn("Description", Type.GetType("System.String")));
            DS.Tables.Add(table);
        }

        /// <summary>
        /// The file name is appended directly to what Strings.ApplicationPath(true) returns.
        /// </summary>
        private string DataPath()
        {
            return Strings.ApplicationPath(true) + "FXLib.xml";
        }

        public void LoadDataset()
        {
            // A missing file is not an error; the library just starts empty.
            if (Strings.FileExists(DataPath()))
            {
                DS = new DataSet();
                try
                {
                    var settings = new XmlReaderSettings();
                    // With DTD processing prohibited, a file containing a DOCTYPE makes ReadXml
                    // throw, and the catch below handles it.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(DataPath(), settings))
                    {
                        // Auto mode picks up the schema that SaveDataset embeds, so column types
                        // come back as they were written.
                        DS.ReadXml(reader, XmlReadMode.Auto);
                    }
                }
                catch (Exception ex)
                {
                    // A file that cannot be read is reported and replaced by an empty library in
                    // memory. The file on disk is overwritten only if the user changes something
                    // and confirms.
                    Program.ErrMsgBox(ex.Message);
                    NewDataset();
                }
            }
            else
            {
                NewDataset();
            }
        }

        /// <summary>
        /// Writes the whole DataSet with its schema. It returns false after showing the error, so
        /// cmdOK_Click keeps the dialog open.
        /// </summary>
        public bool SaveDataset()
        {
            try
            {
                DS.WriteXml(DataPath(), XmlWriteMode.WriteSchema);
                return true;
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            return false;
        }

        private void InitData()
        {
            LoadDataset();
            // Binding has to happen before the column setup below, because the grid table
            // "Functions" exists only once the DataSet is bound.
            GRD.SetDataset(DS, "Functions");

            GridEXColumn col;
            GridEXTable mytable = GRD.GRD.Tables["Functions"];

            //**** Title ****
            col = mytable.Columns["Title"];
            col.Visible = true;
            col.Caption = Properties.Resources.FLIB03;

            //**** Therm ****
            col = mytable.Columns["Therm"];
            col.Visible = false;

            //**** Description ****
            col = mytable.Columns["Description"];
            col.Visible = false;

            //**** Set miscellaneous Grid Properties ****
            GRD.AllowAddNew = true;
            GRD.AllowDelete = true;
            GRD.AllowEdit = false;

            GRD.GRD.AllowAddNew = InheritableBoolean.False;
            GRD.GRD.AllowEdit = InheritableBoolean.False;
            GRD.GRD.ColumnAutoResize = true;

            //**** Custom ****
            GRD.SetSelectable();
            GRD.ToolBar1.Visible = false;
            GRD.SelectionToolbarVisible = false;
            GRD.GRD.MouseDown += new MouseEventHandler(GRD_MouseDown);
            GRD.GRD.DoubleClick += GRD_DoubleClick;

            GRD.GRD.CellToolTip = CellToolTip.ColumnValue;

            UpdateUI();
        }

        private void GRD_MouseDown(object sender, MouseEventArgs e)
        {
            MouseX = e.X;
            MouseY = e.Y;
        }

        /// <summary>
        /// A double-click counts only if the last mouse-down hit a cell; clicks on headers or empty
        /// space are ignored. On a cell it behaves like OK, including saving when dirty.
        /// </summary>
        private void GRD_DoubleClick(object sender, EventArgs e)
        {
            if ((GRD.GRD.HitTest(MouseX, MouseY) == GridArea.Cell) == false)
                return;

            //**** Doubleclick to accept ****
            cmdOK_Click(null, null);
        }

        private void frmFuncLibrary_Activated(object sender, EventArgs e)
        {
            if (bActivated == false)
            {
                bActivated = true;
                GRD.Focus();
            }
        }

        public string Therm
        {
            // Reads the current grid row, so the caller should query it after the form closes with
            // bOK set.
            get { return Strings.GetSafeString(GRD.CurrentValue("Therm")); }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // If the save fails, the form stays open with bOK false, so the user can retry or
            // cancel.
            if (bDirty == true && SaveDataset() == false)
            {
                return;
            }

            bOK = true;
            Close();
        }

        private void EditRecord(bool bNew)
        {
            // Editing needs a current row; with an empty grid only a new record can be created.
            if (bNew == false & GRD.GRD.RowCount == 0)
                return;

            // The starting values are kept so the result of the dialog can be compared against
            // them; for a new record they stay empty.
            string strTitle = "";
            string strTherm = "";
            var strDescription = "";

            if (bNew == false)
            {
                strTitle = Strings.GetSafeString(GRD.CurrentValue("Title"));
                strTherm = Strings.GetSafeString(GRD.CurrentValue("Therm"));
                strDescription = Strings.GetSafeString(GRD.CurrentValue("Description"));
            }

            var f = new frmFuncLibraryEdit();
            f.bNew = bNew;
            if (bNew == false)
            {
                f.txtTitle.Text = strTitle;
                f.txtTherm.Text = strTherm;
                f.txtDescription.Text = strDescription;
                // The dialog title distinguishes editing (FLIB01) from adding (FLIB02).
                f.Text = Properties.Resources.FLIB01;
            }
            else
            {
                f.Text = Properties.Resources.FLIB02;
            }

            VisualStyleManager1.AddControl(f, true);
            f.ShowDialog(this);

            if (f.bOK == true)
            {
                // A new record always counts as a change, even if left blank. Example: Title "Sum"
                // kept and Therm "a+b" changed to "a+c" gives true. Once bDirty is true it stays
                // true, whatever bChanged is.
                var bChanged = (bNew | f.txtTitle.Text != strTitle | f.txtTherm.Text != strTherm | f.txtDescription.Text != strDescription);
                bDirty = (bDirty ? true : bChanged);

                if (bNew == true)
                {
                    DataRow newrow = DS.Tables[0].NewRow();
                    // Values are trimmed and passed through Strings.ConvertNull before they are
                    // stored.
                    newrow["Title"] = Strings.ConvertNull(f.txtTitle.Text.Trim());
                    newrow["Therm"] = Strings.ConvertNull(f.txtTherm.Text.Trim());
                    newrow["Description"] = Strings.ConvertNull(f.txtDescription.Text.Trim());

                    DS.Tables[0].Rows.Add(newrow);
                    // Moves the grid to its last row so the following UpdateUI shows that row's
                    // Therm and Description.
                    GRD.GRD.Row = GRD.GRD.RowCount - 1;
                }
                else
                {
                    // Edits the DataRowView behind the grid's current row; BeginEdit and EndEdit
                    // commit the three columns as one change.
                    var rw = (DataRowView) GRD.GRD.GetRow(GRD.GRD.Row).DataRow;
                    rw.BeginEdit();

                    rw["Title"] = Strings.ConvertNull(f.txtTitle.Text.Trim());
                    rw["Therm"] = Strings.ConvertNull(f.txtTherm.Text.Trim());
                    rw["Description"] = Strings.ConvertNull(f.txtDescription.Text.Trim());

                    rw.EndEdit();
                }
            }

            // The dialog is disposed only after its text boxes have been read. UpdateUI then
            // refreshes the detail boxes and the menu state, whether the user confirmed or not.
            f.Dispose();
            f = null;

            UpdateUI();
        }

        /// <summary>
        /// Marks the library dirty for any deletion reported by the grid wrapper; nothing is
        /// counted or compared.
        /// </summary>
        private void GRD_AfterDelete()
        {
            bDirty = true;
        }

        private void GRD_NewRecord()
        {
            EditRecord(true);
        }

        /// <summary>
        /// Copies the current row's Therm and Description into the read-only panels, and enables
        /// Edit and Delete only while the grid has rows.
        /// </summary>
        private void UpdateUI()
        {
            var strTherm = Strings.GetSafeString(GRD.CurrentValue("Therm"));
            var strDescription = Strings.GetSafeString(GRD.CurrentValue("Description"));

            txtTherm.Text = strTherm;
            txtDescription.Text = strDescription;

            // mnuEdit1 and mnuDelete1 are the command-bar entries; their clicks are handled
            // through mnuEdit and mnuDelete.
            mnuEdit1.Enabled = Program.JanusBool(GRD.GRD.RowCount > 0);
            mnuDelete1.Enabled = Program.JanusBool(GRD.GRD.RowCount > 0);
        }

        /// <summary>
        /// Every change of the current row refreshes the detail panels; LastRow is not used.
        /// </summary>
        private void GRD_RowChange(int LastRow)
        {
            UpdateUI();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_FuncLib);
        }

        private void mnuNew_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            EditRecord(true);
        }

        private void mnuEdit_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            EditRecord(false);
        }

        private void mnuDelete_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // Deletes through the inner grid, which writes the removal back to the bound DataSet.
            GRD.GRD.Delete();
        }

        private void mnuSearch_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            GRD.SearchRecord();
        }

        private void mnuSearchMore_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            GRD.SearchRecordMore();
        }

        /// <summary>
        /// Disposes the designer-created components container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFuncLibrary));
            this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanel1 = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanelGrid = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelGridContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.GRD = new KS.GridMain.KSGridMain();
            this.uiPanelTherm = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelThermContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.txtTherm = new Janus.Windows.GridEX.EditControls.EditBox();
            this.uiPanelDescription = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelDescriptionContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.txtDescription = new Janus.Windows.GridEX.EditControls.EditBox();
            this.uiPanelButtons = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanelButtonsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.uiStatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.uiCommandBar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuNew1 = new Janus.Windows.UI.CommandBars.UICommand("mnuNew");
            this.mnuEdit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
            this.mnuDelete1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
            this.mnuSearch1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSearch");
            this.mnuSearchMore1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSearchMore");
            this.mnuNew = new Janus.Windows.UI.CommandBars.UICommand("mnuNew");
            this.mnuEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
            this.mnuDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
            this.mnuSearch = new Janus.Windows.UI.CommandBars.UICommand("mnuSearch");
            this.mnuSearchMore = new Janus.Windows.UI.CommandBars.UICommand("mnuSearchMore");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
            this.uiPanel0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).BeginInit();
            this.uiPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelGrid)).BeginInit();
            this.uiPanelGrid.SuspendLayout();
            this.uiPanelGridContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelTherm)).BeginInit();
            this.uiPanelTherm.SuspendLayout();
            this.uiPanelThermContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelDescription)).BeginInit();
            this.uiPanelDescription.SuspendLayout();
            this.uiPanelDescriptionContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelButtons)).BeginInit();
            this.uiPanelButtons.SuspendLayout();
            this.uiPanelButtonsContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.TopRebar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanelManager1
            // 
            this.uiPanelManager1.ContainerControl = this;
            this.uiPanelManager1.DefaultPanelSettings.CaptionVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionVisible")));
            this.uiPanelManager1.DefaultPanelSettings.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.UseTransparentBackground;
            this.uiPanel0.Id = new System.Guid("3937c039-0e55-4ecd-961e-467d19d9b3c9");
            this.uiPanel0.StaticGroup = true;
            this.uiPanel1.Id = new System.Guid("462df36b-6a70-490b-9b1d-cc1f526fd84e");
            this.uiPanel1.StaticGroup = true;
            this.uiPanelGrid.Id = new System.Guid("644f3bc5-7cb3-46ea-82ae-7ecf76c4f48f");
            this.uiPanel1.Panels.Add(this.uiPanelGrid);
            this.uiPanelTherm.Id = new System.Guid("7b78598c-cff5-4218-b030-4816a4fb7fff");
            this.uiPanel1.Panels.Add(this.uiPanelTherm);
            this.uiPanelDescription.Id = new System.Guid("99b836f3-fec4-4538-8edb-2a4b2af64494");
            this.uiPanel1.Panels.Add(this.uiPanelDescription);
            this.uiPanel0.Panels.Add(this.uiPanel1);
            this.uiPanelButtons.Id = new System.Guid("0ed924b7-9fd9-4522-9394-27229ccd1fe0");
            this.uiPanel0.Panels.Add(this.uiPanelButtons);
            this.uiPanelManager1.Panels.Add(this.uiPanel0);
            this.uiPanelManager1.BeginPanelInfo();
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("3937c039-0e55-4ecd-961e-467d19d9b3c9"), Janus.Windows.UI.Dock.PanelGroupStyle.Panel, Janus.Windows.UI.Dock.PanelDockStyle.Top, true, new System.Drawing.Size(525, 323), true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("462df36b-6a70-490b-9b1d-cc1f526fd84e"), new System.Guid("3937c039-0e55-4ecd-961e-467d19d9b3c9"), Janus.Windows.UI.Dock.PanelGroupStyle.PanelGroup, true, 409, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("644f3bc5-7cb3-46ea-82ae-7ecf76c4f48f"), new System.Guid("462df36b-6a70-490b-9b1d-cc1f526fd84e"), 193, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("7b78598c-cff5-4218-b030-4816a4fb7fff"), new System.Guid("462df36b-6a70-490b-9b1d-cc1f526fd84e"), 64, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("99b836f3-fec4-4538-8edb-2a4b2af64494"), new System.Guid("462df36b-6a70-490b-9b1d-cc1f526fd84e"), 86, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("0ed924b7-9fd9-4522-9394-27229ccd1fe0"), new System.Guid("3937c039-0e55-4ecd-961e-467d19d9b3c9"), 112, true);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("3937c039-0e55-4ecd-961e-467d19d9b3c9"), Janus.Windows.UI.Dock.PanelGroupStyle.Panel, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("462df36b-6a70-490b-9b1d-cc1f526fd84e"), Janus.Windows.UI.Dock.PanelGroupStyle.PanelGroup, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("644f3bc5-7cb3-46ea-82ae-7ecf76c4f48f"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("99b836f3-fec4-4538-8edb-2a4b2af64494"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("0ed924b7-9fd9-4522-9394-27229ccd1fe0"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("7b78598c-cff5-4218-b030-4816a4fb7fff"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.EndPanelInfo();
            this.uiPanel0.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.Panel;
            resources.ApplyResources(this.uiPanel0, "uiPanel0");
            this.uiPanel0.Name = "uiPanel0";
            // 
            // uiPanel1
            // 
            resources.ApplyResources(this.uiPanel1, "uiPanel1");
            this.uiPanel1.Name = "uiPanel1";
            // 
            // uiPanelGrid
            // 
            this.uiPanelGrid.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelGrid.InnerContainer = this.uiPanelGridContainer;
            resources.ApplyResources(this.uiPanelGrid, "uiPanelGrid");
            this.uiPanelGrid.Name = "uiPanelGrid";
            // 
            // uiPanelGridContainer
            // 
            this.uiPanelGridContainer.Controls.Add(this.GRD);
            resources.ApplyResources(this.uiPanelGridContainer, "uiPanelGridContainer");
            this.uiPanelGridContainer.Name = "uiPanelGridContainer";
            // 
            // GRD
            // 
            this.GRD.AllowAddNew = true;
            this.GRD.AllowCopy = true;
            this.GRD.AllowDelete = true;
            this.GRD.AllowEdit = true;
            this.GRD.AllowExport = true;
            this.GRD.AllowPrint = true;
            this.GRD.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.GRD, "GRD");
            this.GRD.IniFilename = null;
            this.GRD.MaxRecords = 0;
            this.GRD.MaxRecordsVisible = false;
            this.GRD.Name = "GRD";
            this.GRD.ODBCConn = null;
            this.GRD.OLEDBConn = null;
            this.GRD.SelectionToolbarVisible = true;
            this.GRD.SQLConn = null;
            this.GRD.Title = "";
            this.GRD.Title2 = "";
            this.GRD.Title3 = "";
            this.GRD.TitleVisible = false;
            this.GRD.NewRecord += new KS.GridMain.KSGridMain.NewRecordEventHandler(this.GRD_NewRecord);
            this.GRD.AfterDelete += new KS.GridMain.KSGridMain.AfterDeleteEventHandler(this.GRD_AfterDelete);
            this.GRD.RowChange += new KS.GridMain.KSGridMain.RowChangeEventHandler(this.GRD_RowChange);
            // 
            // uiPanelTherm
            // 
            this.uiPanelTherm.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelTherm.InnerContainer = this.uiPanelThermContainer;
            resources.ApplyResources(this.uiPanelTherm, "uiPanelTherm");
            this.uiPanelTherm.Name = "uiPanelTherm";
            // 
            // uiPanelThermContainer
            // 
            this.uiPanelThermContainer.Controls.Add(this.txtTherm);
            resources.ApplyResources(this.uiPanelThermContainer, "uiPanelThermContainer");
            this.uiPanelThermContainer.Name = "uiPanelThermContainer";
            // 
            // txtTherm
            // 
            this.txtTherm.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            resources.ApplyResources(this.txtTherm, "txtTherm");
            this.txtTherm.Multiline = true;
            this.txtTherm.Name = "txtTherm";
            this.txtTherm.ReadOnly = true;
            this.txtTherm.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtTherm.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // uiPanelDescription
            // 
            this.uiPanelDescription.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelDescription.InnerContainer = this.uiPanelDescriptionContainer;
            resources.ApplyResources(this.uiPanelDescription, "uiPanelDescription");
            this.uiPanelDescription.Name = "uiPanelDescription";
            // 
            // uiPanelDescriptionContainer
            // 
            this.uiPanelDescriptionContainer.Controls.Add(this.txtDescription);
            resources.ApplyResources(this.uiPanelDescriptionContainer, "uiPanelDescriptionContainer");
            this.uiPanelDescriptionContainer.Name = "uiPanelDescriptionContainer";
            // 
            // txtDescription
            // 
            this.txtDescription.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // uiPanelButtons
            // 
            this.uiPanelButtons.AllowResize = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanelButtons.InnerContainer = this.uiPanelButtonsContainer;
            resources.ApplyResources(this.uiPanelButtons, "uiPanelButtons");
            this.uiPanelButtons.Name = "uiPanelButtons";
            // 
            // uiPanelButtonsContainer
            // 
            this.uiPanelButtonsContainer.Controls.Add(this.cmdHelp);
            this.uiPanelButtonsContainer.Controls.Add(this.cmdCancel);
            this.uiPanelButtonsContainer.Controls.Add(this.cmdOK);
            resources.ApplyResources(this.uiPanelButtonsContainer, "uiPanelButtonsContainer");
            this.uiPanelButtonsContainer.Name = "uiPanelButtonsContainer";
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // uiStatusBar1
            // 
            resources.ApplyResources(this.uiStatusBar1, "uiStatusBar1");
            this.uiStatusBar1.Name = "uiStatusBar1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "NewRecord_256.ico");
            this.imageList1.Images.SetKeyName(1, "property_sheet.ico");
            this.imageList1.Images.SetKeyName(2, "deleteRecord_256.ico");
            this.imageList1.Images.SetKeyName(3, "find.ico");
            this.imageList1.Images.SetKeyName(4, "find_next.ico");
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.BottomRebar = this.BottomRebar1;
            this.uiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBar1});
            this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuNew,
            this.mnuEdit,
            this.mnuDelete,
            this.mnuSearch,
            this.mnuSearchMore});
            this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.EditContextMenu.Key = resources.GetString("uiCommandManager1.EditContextMenu.Key");
            this.uiCommandManager1.Id = new System.Guid("206db6b2-77c8-4142-9659-2ded6332ff7b");
            this.uiCommandManager1.ImageList = this.imageList1;
            this.uiCommandManager1.LeftRebar = this.LeftRebar1;
            this.uiCommandManager1.RightRebar = this.RightRebar1;
            this.uiCommandManager1.TopRebar = this.TopRebar1;
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this.uiCommandManager1;
            resources.ApplyResources(this.BottomRebar1, "BottomRebar1");
            this.BottomRebar1.Name = "BottomRebar1";
            // 
            // uiCommandBar1
            // 
            this.uiCommandBar1.CommandManager = this.uiCommandManager1;
            this.uiCommandBar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuNew1,
            this.mnuEdit1,
            this.mnuDelete1,
            this.mnuSearch1,
            this.mnuSearchMore1});
            this.uiCommandBar1.FullRow = true;
            resources.ApplyResources(this.uiCommandBar1, "uiCommandBar1");
            this.uiCommandBar1.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
            this.uiCommandBar1.Name = "uiCommandBar1";
            this.uiCommandBar1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // mnuNew1
            // 
            resources.ApplyResources(this.mnuNew1, "mnuNew1");
            this.mnuNew1.Name = "mnuNew1";
            // 
            // mnuEdit1
            // 
            resources.ApplyResources(this.mnuEdit1, "mnuEdit1");
            this.mnuEdit1.Name = "mnuEdit1";
            // 
            // mnuDelete1
            // 
            resources.ApplyResources(this.mnuDelete1, "mnuDelete1");
            this.mnuDelete1.Name = "mnuDelete1";
            // 
            // mnuSearch1
            // 
            resources.ApplyResources(this.mnuSearch1, "mnuSearch1");
            this.mnuSearch1.Name = "mnuSearch1";
            // 
            // mnuSearchMore1
            // 
            resources.ApplyResources(this.mnuSearchMore1, "mnuSearchMore1");
            this.mnuSearchMore1.Name = "mnuSearchMore1";
            // 
            // mnuNew
            // 
            resources.ApplyResources(this.mnuNew, "mnuNew");
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuNew_Click);
            // 
            // mnuEdit
            // 
            resources.ApplyResources(this.mnuEdit, "mnuEdit");
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEdit_Click);
            // 
            // mnuDelete
            // 
            resources.ApplyResources(this.mnuDelete, "mnuDelete");
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuDelete_Click);
            // 
            // mnuSearch
            // 
            resources.ApplyResources(this.mnuSearch, "mnuSearch");
            this.mnuSearch.Name = "mnuSearch";
            this.mnuSearch.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuSearch_Click);
            // 
            // mnuSearchMore
            // 
            resources.ApplyResources(this.mnuSearchMore, "mnuSearchMore");
            this.mnuSearchMore.Name = "mnuSearchMore";
            this.mnuSearchMore.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuSearchMore_Click);
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCommandManager1;
            resources.ApplyResources(this.LeftRebar1, "LeftRebar1");
            this.LeftRebar1.Name = "LeftRebar1";
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCommandManager1;
            resources.ApplyResources(this.RightRebar1, "RightRebar1");
            this.RightRebar1.Name = "RightRebar1";
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBar1});
            this.TopRebar1.CommandManager = this.uiCommandManager1;
            this.TopRebar1.Controls.Add(this.uiCommandBar1);
            resources.ApplyResources(this.TopRebar1, "TopRebar1");
            this.TopRebar1.Name = "TopRebar1";
            // 
            // frmFuncLibrary
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.uiPanel0);
            this.Controls.Add(this.uiStatusBar1);
            this.Controls.Add(this.TopRebar1);
            this.MinimizeBox = false;
            this.Name = "frmFuncLibrary";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmFuncLibrary_Activated);
            this.Load += new System.EventHandler(this.frmFuncLibrary_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
            this.uiPanel0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).EndInit();
            this.uiPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelGrid)).EndInit();
            this.uiPanelGrid.ResumeLayout(false);
            this.uiPanelGridContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelTherm)).EndInit();
            this.uiPanelTherm.ResumeLayout(false);
            this.uiPanelThermContainer.ResumeLayout(false);
            this.uiPanelThermContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelDescription)).EndInit();
            this.uiPanelDescription.ResumeLayout(false);
            this.uiPanelDescriptionContainer.ResumeLayout(false);
            this.uiPanelDescriptionContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelButtons)).EndInit();
            this.uiPanelButtons.ResumeLayout(false);
            this.uiPanelButtonsContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.TopRebar1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
