namespace InterReg
{
    partial class ucPlotter
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ImageList imageList1;
		private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UICommand mnuZoomIn;
		private Janus.Windows.UI.CommandBars.UICommand mnuZoomOut;
		private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBar1;
		private Janus.Windows.UI.CommandBars.UICommand mnuZoomIn1;
		private Janus.Windows.UI.CommandBars.UICommand mnuZoomOut1;
		private Janus.Windows.UI.CommandBars.UICommand mnuZoomOriginal1;
		private Janus.Windows.UI.CommandBars.UICommand mnuZoomCenter1;
		private Janus.Windows.UI.CommandBars.UICommand mnuZoomOriginal;
		private Janus.Windows.UI.CommandBars.UICommand mnuZoomCenter;
		private Janus.Windows.UI.CommandBars.UICommand mnuPaintMode;
		private Janus.Windows.UI.CommandBars.UICommand mnuPaintMode1;
		private Janus.Windows.UI.CommandBars.UICommand mnuEraseMode1;
		private Janus.Windows.UI.CommandBars.UICommand mnuMoveMode1;
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
		private Janus.Windows.UI.CommandBars.UICommand mnuEraseMode;
		private Janus.Windows.UI.CommandBars.UICommand mnuMoveMode;
		private Janus.Windows.UI.CommandBars.UICommand Separator2;
		private Janus.Windows.UI.CommandBars.UICommand mnuProperties1;
		private Janus.Windows.UI.CommandBars.UICommand mnuProperties;
		internal ucPlotArea ucPlotArea1;
		private Janus.Windows.UI.CommandBars.UICommand Separator3;
		private Janus.Windows.UI.CommandBars.UICommand mnuAutoAdjustWidth1;
		private Janus.Windows.UI.CommandBars.UICommand mnuAutoAdjustHight1;
		private Janus.Windows.UI.CommandBars.UICommand mnuAutoAdjustAll1;
		private Janus.Windows.UI.CommandBars.UICommand mnuAutoAdjustWidth;
		private Janus.Windows.UI.CommandBars.UICommand mnuAutoAdjustHight;
		private Janus.Windows.UI.CommandBars.UICommand mnuAutoAdjustAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuUndo;
		private Janus.Windows.UI.CommandBars.UICommand mnuRedo;
		private Janus.Windows.UI.CommandBars.UICommand mnuClearAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuUndo1;
		private Janus.Windows.UI.CommandBars.UICommand mnuRedo1;
		private Janus.Windows.UI.CommandBars.UICommand mnuClearAll1;
		private Janus.Windows.UI.CommandBars.UICommand Separator5;

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterReg.ucPlotter));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.uiCommandBar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.mnuPaintMode1 = new Janus.Windows.UI.CommandBars.UICommand("mnuPaintMode");
			this.mnuEraseMode1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEraseMode");
			this.mnuMoveMode1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveMode");
			this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuZoomIn1 = new Janus.Windows.UI.CommandBars.UICommand("mnuZoomIn");
			this.mnuZoomOut1 = new Janus.Windows.UI.CommandBars.UICommand("mnuZoomOut");
			this.mnuZoomOriginal1 = new Janus.Windows.UI.CommandBars.UICommand("mnuZoomOriginal");
			this.mnuZoomCenter1 = new Janus.Windows.UI.CommandBars.UICommand("mnuZoomCenter");
			this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuAutoAdjustWidth1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAutoAdjustWidth");
			this.mnuAutoAdjustHight1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAutoAdjustHight");
			this.mnuAutoAdjustAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAutoAdjustAll");
			this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuUndo1 = new Janus.Windows.UI.CommandBars.UICommand("mnuUndo");
			this.mnuRedo1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRedo");
			this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuProperties1 = new Janus.Windows.UI.CommandBars.UICommand("mnuProperties");
			this.mnuClearAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuClearAll");
			this.mnuZoomIn = new Janus.Windows.UI.CommandBars.UICommand("mnuZoomIn");
			this.mnuZoomOut = new Janus.Windows.UI.CommandBars.UICommand("mnuZoomOut");
			this.mnuZoomOriginal = new Janus.Windows.UI.CommandBars.UICommand("mnuZoomOriginal");
			this.mnuZoomCenter = new Janus.Windows.UI.CommandBars.UICommand("mnuZoomCenter");
			this.mnuPaintMode = new Janus.Windows.UI.CommandBars.UICommand("mnuPaintMode");
			this.mnuEraseMode = new Janus.Windows.UI.CommandBars.UICommand("mnuEraseMode");
			this.mnuMoveMode = new Janus.Windows.UI.CommandBars.UICommand("mnuMoveMode");
			this.mnuProperties = new Janus.Windows.UI.CommandBars.UICommand("mnuProperties");
			this.mnuAutoAdjustWidth = new Janus.Windows.UI.CommandBars.UICommand("mnuAutoAdjustWidth");
			this.mnuAutoAdjustHight = new Janus.Windows.UI.CommandBars.UICommand("mnuAutoAdjustHight");
			this.mnuAutoAdjustAll = new Janus.Windows.UI.CommandBars.UICommand("mnuAutoAdjustAll");
			this.mnuUndo = new Janus.Windows.UI.CommandBars.UICommand("mnuUndo");
			this.mnuRedo = new Janus.Windows.UI.CommandBars.UICommand("mnuRedo");
			this.mnuClearAll = new Janus.Windows.UI.CommandBars.UICommand("mnuClearAll");
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.ucPlotArea1 = new ucPlotArea();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.TopRebar1.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "interreg_grid_zoomin.ico");
			this.imageList1.Images.SetKeyName(1, "interreg_grid_zoomout.ico");
			this.imageList1.Images.SetKeyName(2, "interreg_grid_zoomoriginal256.ico");
			this.imageList1.Images.SetKeyName(3, "interreg_grid_ZoomCenter3.ico");
			this.imageList1.Images.SetKeyName(4, "EditPoint_Stift2_truecolor.ico");
			this.imageList1.Images.SetKeyName(5, "Eraser.ico");
			this.imageList1.Images.SetKeyName(6, "MovePoint_TrueColor.ico");
			this.imageList1.Images.SetKeyName(7, "Inactivate.ico");
			this.imageList1.Images.SetKeyName(8, "interreg_grid_ruler.ico");
			this.imageList1.Images.SetKeyName(9, "to_width_height.ico");
			this.imageList1.Images.SetKeyName(10, "to_height.ico");
			this.imageList1.Images.SetKeyName(11, "to_width.ico");
			this.imageList1.Images.SetKeyName(12, "undo.ico");
			this.imageList1.Images.SetKeyName(13, "redo.ico");
			this.imageList1.Images.SetKeyName(14, "delete_2.ico");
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
            this.mnuZoomIn,
            this.mnuZoomOut,
            this.mnuZoomOriginal,
            this.mnuZoomCenter,
            this.mnuPaintMode,
            this.mnuEraseMode,
            this.mnuMoveMode,
            this.mnuProperties,
            this.mnuAutoAdjustWidth,
            this.mnuAutoAdjustHight,
            this.mnuAutoAdjustAll,
            this.mnuUndo,
            this.mnuRedo,
            this.mnuClearAll});
			this.uiCommandManager1.ContainerControl = this;
			this.uiCommandManager1.EditContextMenu.Key = resources.GetString("uiCommandManager1.EditContextMenu.Key");
			this.uiCommandManager1.Id = new System.Guid("56c0380a-aadc-446e-ae8b-e512fc833c4b");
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
            this.mnuPaintMode1,
            this.mnuEraseMode1,
            this.mnuMoveMode1,
            this.Separator1,
            this.mnuZoomIn1,
            this.mnuZoomOut1,
            this.mnuZoomOriginal1,
            this.mnuZoomCenter1,
            this.Separator3,
            this.mnuAutoAdjustWidth1,
            this.mnuAutoAdjustHight1,
            this.mnuAutoAdjustAll1,
            this.Separator2,
            this.mnuUndo1,
            this.mnuRedo1,
            this.Separator5,
            this.mnuProperties1,
            this.mnuClearAll1});
			this.uiCommandBar1.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageAndText;
			this.uiCommandBar1.FullRow = true;
			resources.ApplyResources(this.uiCommandBar1, "uiCommandBar1");
			this.uiCommandBar1.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
			this.uiCommandBar1.Name = "uiCommandBar1";
			this.uiCommandBar1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandBar1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.uiCommandBar1.Wrappable = Janus.Windows.UI.InheritableBoolean.True;
			// 
			// mnuPaintMode1
			// 
			resources.ApplyResources(this.mnuPaintMode1, "mnuPaintMode1");
			this.mnuPaintMode1.Name = "mnuPaintMode1";
			// 
			// mnuEraseMode1
			// 
			resources.ApplyResources(this.mnuEraseMode1, "mnuEraseMode1");
			this.mnuEraseMode1.Name = "mnuEraseMode1";
			// 
			// mnuMoveMode1
			// 
			resources.ApplyResources(this.mnuMoveMode1, "mnuMoveMode1");
			this.mnuMoveMode1.Name = "mnuMoveMode1";
			// 
			// Separator1
			// 
			this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator1, "Separator1");
			this.Separator1.Name = "Separator1";
			// 
			// mnuZoomIn1
			// 
			resources.ApplyResources(this.mnuZoomIn1, "mnuZoomIn1");
			this.mnuZoomIn1.Name = "mnuZoomIn1";
			// 
			// mnuZoomOut1
			// 
			resources.ApplyResources(this.mnuZoomOut1, "mnuZoomOut1");
			this.mnuZoomOut1.Name = "mnuZoomOut1";
			// 
			// mnuZoomOriginal1
			// 
			resources.ApplyResources(this.mnuZoomOriginal1, "mnuZoomOriginal1");
			this.mnuZoomOriginal1.Name = "mnuZoomOriginal1";
			// 
			// mnuZoomCenter1
			// 
			resources.ApplyResources(this.mnuZoomCenter1, "mnuZoomCenter1");
			this.mnuZoomCenter1.Name = "mnuZoomCenter1";
			// 
			// Separator3
			// 
			this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator3, "Separator3");
			this.Separator3.Name = "Separator3";
			// 
			// mnuAutoAdjustWidth1
			// 
			resources.ApplyResources(this.mnuAutoAdjustWidth1, "mnuAutoAdjustWidth1");
			this.mnuAutoAdjustWidth1.Name = "mnuAutoAdjustWidth1";
			// 
			// mnuAutoAdjustHight1
			// 
			resources.ApplyResources(this.mnuAutoAdjustHight1, "mnuAutoAdjustHight1");
			this.mnuAutoAdjustHight1.Name = "mnuAutoAdjustHight1";
			// 
			// mnuAutoAdjustAll1
			// 
			resources.ApplyResources(this.mnuAutoAdjustAll1, "mnuAutoAdjustAll1");
			this.mnuAutoAdjustAll1.Name = "mnuAutoAdjustAll1";
			// 
			// Separator2
			// 
			this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator2, "Separator2");
			this.Separator2.Name = "Separator2";
			// 
			// mnuUndo1
			// 
			resources.ApplyResources(this.mnuUndo1, "mnuUndo1");
			this.mnuUndo1.Name = "mnuUndo1";
			// 
			// mnuRedo1
			// 
			resources.ApplyResources(this.mnuRedo1, "mnuRedo1");
			this.mnuRedo1.Name = "mnuRedo1";
			// 
			// Separator5
			// 
			this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			resources.ApplyResources(this.Separator5, "Separator5");
			this.Separator5.Name = "Separator5";
			// 
			// mnuProperties1
			// 
			this.mnuProperties1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			resources.ApplyResources(this.mnuProperties1, "mnuProperties1");
			this.mnuProperties1.Name = "mnuProperties1";
			// 
			// mnuClearAll1
			// 
			this.mnuClearAll1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			resources.ApplyResources(this.mnuClearAll1, "mnuClearAll1");
			this.mnuClearAll1.Name = "mnuClearAll1";
			// 
			// mnuZoomIn
			// 
			resources.ApplyResources(this.mnuZoomIn, "mnuZoomIn");
			this.mnuZoomIn.Name = "mnuZoomIn";
			this.mnuZoomIn.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuZoomIn_Click);
			// 
			// mnuZoomOut
			// 
			resources.ApplyResources(this.mnuZoomOut, "mnuZoomOut");
			this.mnuZoomOut.Name = "mnuZoomOut";
			this.mnuZoomOut.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuZoomOut_Click);
			// 
			// mnuZoomOriginal
			// 
			resources.ApplyResources(this.mnuZoomOriginal, "mnuZoomOriginal");
			this.mnuZoomOriginal.Name = "mnuZoomOriginal";
			this.mnuZoomOriginal.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuZoomOriginal_Click);
			// 
			// mnuZoomCenter
			// 
			resources.ApplyResources(this.mnuZoomCenter, "mnuZoomCenter");
			this.mnuZoomCenter.Name = "mnuZoomCenter";
			this.mnuZoomCenter.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuZoomCenter_Click);
			// 
			// mnuPaintMode
			// 
			this.mnuPaintMode.CommandType = Janus.Windows.UI.CommandBars.CommandType.CheckButton;
			resources.ApplyResources(this.mnuPaintMode, "mnuPaintMode");
			this.mnuPaintMode.Name = "mnuPaintMode";
			this.mnuPaintMode.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuPaintMode_Click);
			// 
			// mnuEraseMode
			// 
			this.mnuEraseMode.CommandType = Janus.Windows.UI.CommandBars.CommandType.CheckButton;
			resources.ApplyResources(this.mnuEraseMode, "mnuEraseMode");
			this.mnuEraseMode.Name = "mnuEraseMode";
			this.mnuEraseMode.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuEraseMode_Click);
			// 
			// mnuMoveMode
			// 
			this.mnuMoveMode.CommandType = Janus.Windows.UI.CommandBars.CommandType.CheckButton;
			resources.ApplyResources(this.mnuMoveMode, "mnuMoveMode");
			this.mnuMoveMode.Name = "mnuMoveMode";
			this.mnuMoveMode.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuMoveMode_Click);
			// 
			// mnuProperties
			// 
			resources.ApplyResources(this.mnuProperties, "mnuProperties");
			this.mnuProperties.Name = "mnuProperties";
			this.mnuProperties.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuProperties_Click);
			// 
			// mnuAutoAdjustWidth
			// 
			resources.ApplyResources(this.mnuAutoAdjustWidth, "mnuAutoAdjustWidth");
			this.mnuAutoAdjustWidth.Name = "mnuAutoAdjustWidth";
			this.mnuAutoAdjustWidth.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAutoAdjustWidth_Click);
			// 
			// mnuAutoAdjustHight
			// 
			resources.ApplyResources(this.mnuAutoAdjustHight, "mnuAutoAdjustHight");
			this.mnuAutoAdjustHight.Name = "mnuAutoAdjustHight";
			this.mnuAutoAdjustHight.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAutoAdjustHight_Click);
			// 
			// mnuAutoAdjustAll
			// 
			resources.ApplyResources(this.mnuAutoAdjustAll, "mnuAutoAdjustAll");
			this.mnuAutoAdjustAll.Name = "mnuAutoAdjustAll";
			this.mnuAutoAdjustAll.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAutoAdjustAll_Click);
			// 
			// mnuUndo
			// 
			resources.ApplyResources(this.mnuUndo, "mnuUndo");
			this.mnuUndo.Name = "mnuUndo";
			this.mnuUndo.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuUndo_Click);
			// 
			// mnuRedo
			// 
			resources.ApplyResources(this.mnuRedo, "mnuRedo");
			this.mnuRedo.Name = "mnuRedo";
			this.mnuRedo.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuRedo_Click);
			// 
			// mnuClearAll
			// 
			resources.ApplyResources(this.mnuClearAll, "mnuClearAll");
			this.mnuClearAll.Name = "mnuClearAll";
			this.mnuClearAll.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuClearAll_Click);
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
			// ucPlotArea1
			// 
			this.ucPlotArea1.Cursor = System.Windows.Forms.Cursors.Cross;
			resources.ApplyResources(this.ucPlotArea1, "ucPlotArea1");
			this.ucPlotArea1.Name = "ucPlotArea1";
			this.ucPlotArea1.MouseCoordChanged += new ucPlotArea.MouseCoordChangedEventHandler(this.ucPlotArea1_MouseCoordChanged);
			this.ucPlotArea1.PointCountChanged += new ucPlotArea.PointCountChangedEventHandler(this.ucPlotArea1_PointCountChanged);
			// 
			// ucPlotter
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.ucPlotArea1);
			this.Controls.Add(this.TopRebar1);
			this.Name = "ucPlotter";
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.TopRebar1.ResumeLayout(false);
			this.ResumeLayout(false);

        }
    }
}
