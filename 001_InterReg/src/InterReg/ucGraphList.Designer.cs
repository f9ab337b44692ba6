namespace InterReg
    {
    partial class ucGraphList
        {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Component Designer generated code

        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucGraphList));
            this.GRD = new KS.GridMain.KSGridMain();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.uiCommandBar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuDelete1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
            this.mnuClear1 = new Janus.Windows.UI.CommandBars.UICommand("mnuClear");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.mnuRecalculate1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRecalculate");
            this.mnuRecalculateAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRecalculateAll");
            this.mnuDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
            this.mnuClear = new Janus.Windows.UI.CommandBars.UICommand("mnuClear");
            this.mnuRecalculate = new Janus.Windows.UI.CommandBars.UICommand("mnuRecalculate");
            this.mnuRecalculateAll = new Janus.Windows.UI.CommandBars.UICommand("mnuRecalculateAll");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.timer_doubleclick = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.TopRebar1.SuspendLayout();
            this.SuspendLayout();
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
            this.GRD.SelectionToolbarVisible = false;
            this.GRD.SQLConn = null;
            this.GRD.Title = "";
            this.GRD.Title2 = "";
            this.GRD.Title3 = "";
            this.GRD.TitleVisible = true;
            this.GRD.RowChange += new KS.GridMain.KSGridMain.RowChangeEventHandler(this.GRD_RowChange);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "deleteRecord_True.ico");
            this.imageList1.Images.SetKeyName(1, "delete_256.ico");
            this.imageList1.Images.SetKeyName(2, "calculator.ico");
            this.imageList1.Images.SetKeyName(3, "calculator_all.ico");
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandManager1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            resources.ApplyResources(this.uiCommandManager1, "uiCommandManager1");
            this.uiCommandManager1.BottomRebar = this.BottomRebar1;
            this.uiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBar1});
            this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuDelete,
            this.mnuClear,
            this.mnuRecalculate,
            this.mnuRecalculateAll});
            this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.EditContextMenu.Key = resources.GetString("uiCommandManager1.EditContextMenu.Key");
            this.uiCommandManager1.Id = new System.Guid("ea31d109-0a87-4a25-9c30-22d01e21f340");
            this.uiCommandManager1.ImageList = this.imageList1;
            this.uiCommandManager1.LeftRebar = this.LeftRebar1;
            this.uiCommandManager1.RightRebar = this.RightRebar1;
            this.uiCommandManager1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandManager1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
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
            this.uiCommandBar1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.CommandManager = this.uiCommandManager1;
            this.uiCommandBar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuDelete1,
            this.mnuClear1,
            this.Separator1,
            this.mnuRecalculate1,
            this.mnuRecalculateAll1});
            this.uiCommandBar1.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.TextImage;
            this.uiCommandBar1.FullRow = true;
            resources.ApplyResources(this.uiCommandBar1, "uiCommandBar1");
            this.uiCommandBar1.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
            this.uiCommandBar1.Name = "uiCommandBar1";
            this.uiCommandBar1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // mnuDelete1
            // 
            resources.ApplyResources(this.mnuDelete1, "mnuDelete1");
            this.mnuDelete1.Name = "mnuDelete1";
            // 
            // mnuClear1
            // 
            resources.ApplyResources(this.mnuClear1, "mnuClear1");
            this.mnuClear1.Name = "mnuClear1";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            resources.ApplyResources(this.Separator1, "Separator1");
            this.Separator1.Name = "Separator1";
            // 
            // mnuRecalculate1
            // 
            resources.ApplyResources(this.mnuRecalculate1, "mnuRecalculate1");
            this.mnuRecalculate1.Name = "mnuRecalculate1";
            // 
            // mnuRecalculateAll1
            // 
            resources.ApplyResources(this.mnuRecalculateAll1, "mnuRecalculateAll1");
            this.mnuRecalculateAll1.Name = "mnuRecalculateAll1";
            // 
            // mnuDelete
            // 
            resources.ApplyResources(this.mnuDelete, "mnuDelete");
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuDelete_Click);
            // 
            // mnuClear
            // 
            resources.ApplyResources(this.mnuClear, "mnuClear");
            this.mnuClear.Name = "mnuClear";
            this.mnuClear.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuClear_Click);
            // 
            // mnuRecalculate
            // 
            resources.ApplyResources(this.mnuRecalculate, "mnuRecalculate");
            this.mnuRecalculate.Name = "mnuRecalculate";
            this.mnuRecalculate.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuRecalculate_Click);
            // 
            // mnuRecalculateAll
            // 
            resources.ApplyResources(this.mnuRecalculateAll, "mnuRecalculateAll");
            this.mnuRecalculateAll.Name = "mnuRecalculateAll";
            this.mnuRecalculateAll.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuRecalculateAll_Click);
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
            // timer_doubleclick
            // 
            this.timer_doubleclick.Interval = 500;
            this.timer_doubleclick.Tick += new System.EventHandler(this.timer_doubleclick_Tick);
            // 
            // ucGraphList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GRD);
            this.Controls.Add(this.LeftRebar1);
            this.Controls.Add(this.RightRebar1);
            this.Controls.Add(this.TopRebar1);
            this.Controls.Add(this.BottomRebar1);
            this.Name = "ucGraphList";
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

        private KS.GridMain.KSGridMain GRD;
        private System.Windows.Forms.ImageList imageList1;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBar1;
        private Janus.Windows.UI.CommandBars.UICommand mnuDelete1;
        private Janus.Windows.UI.CommandBars.UICommand mnuClear1;
        private Janus.Windows.UI.CommandBars.UICommand mnuDelete;
        private Janus.Windows.UI.CommandBars.UICommand mnuClear;
        private System.Windows.Forms.Timer timer_doubleclick;
        private Janus.Windows.UI.CommandBars.UICommand Separator1;
        private Janus.Windows.UI.CommandBars.UICommand mnuRecalculate1;
        private Janus.Windows.UI.CommandBars.UICommand mnuRecalculate;
        private Janus.Windows.UI.CommandBars.UICommand mnuRecalculateAll1;
        private Janus.Windows.UI.CommandBars.UICommand mnuRecalculateAll;
        }
    }
