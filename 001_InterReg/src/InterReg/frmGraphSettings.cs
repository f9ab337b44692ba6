/*
 * Modal dialog that edits a graph's title, axis ranges, X axis data type, axis label formats,
 * grid, font and curve width. The caller sets the public properties, shows the form, and after it
 * closes reads bOK and the same properties back. On first activation the form records the X axis
 * type and clears the range boxes' Modified flags, so XAxisDataTypeChanged and RangeChanged report
 * only edits made inside the dialog. OK runs IsValid and, for an existing graph, asks before
 * accepting an X axis type change. Switching the X type refills the X format list and replaces X
 * bounds that do not fit the new type.
 */
using System;
using System.Windows.Forms;
using KS.Common;

namespace InterReg
{
	public class frmGraphSettings : KS.VisualStyles.VistaWindow
	{
		/// <summary>
		/// Read by the caller after the dialog closes: bOK becomes true only when OK passes
		/// validation and any confirmation; bNew, set by the caller, skips the axis type
		/// confirmation for a graph being created.
		/// </summary>
		public bool bOK = false, bNew = false;
		/// <summary>
		/// Guards the one-time setup in frmGraphSettings_Activated, since Activated fires each time
		/// the form regains focus.
		/// </summary>
		bool bActivated = false;
		/// <summary>
		/// X axis type captured at first activation; XAxisDataTypeChanged compares the current
		/// choice against it.
		/// </summary>
		AxisDataTypes oldXAxisType;

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel0;
		private Janus.Windows.UI.Dock.UIPanel uiPanel1;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel1Container;
		private Janus.Windows.UI.Dock.UIPanel uiPanel2;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel2Container;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private Janus.Windows.EditControls.UIButton cmdHelp;
		private Janus.Windows.EditControls.UIButton cmdCancel;
		private Janus.Windows.EditControls.UIButton cmdOK;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox4;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox3;
		private Janus.Windows.GridEX.EditControls.EditBox txtX1;
		private Janus.Windows.GridEX.EditControls.EditBox txtX2;
		private Janus.Windows.GridEX.EditControls.EditBox txtY1;
		private Janus.Windows.GridEX.EditControls.EditBox txtY2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private Janus.Windows.EditControls.UIFontPicker uiFontPicker1;
		private Janus.Windows.EditControls.UIComboBox cboFontSize;
		private Janus.Windows.EditControls.UICheckBox chkItalics;
		private Janus.Windows.EditControls.UICheckBox chkBold;
		private Janus.Windows.EditControls.UICheckBox chkDrawGrid;
		private Janus.Windows.EditControls.UIColorButton cbDrawColor;
		private Janus.Windows.UI.Tab.UITab uiTab1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage2;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox5;
		internal Janus.Windows.GridEX.EditControls.EditBox txtStringFormatY;
		internal Janus.Windows.GridEX.EditControls.EditBox txtStringFormatX;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		internal Janus.Windows.EditControls.UIRadioButton radTypeDateTime;
		internal Janus.Windows.EditControls.UIRadioButton radTypeNumeric;
		private Janus.Windows.EditControls.UIComboBox cboStringFormatY;
		private Janus.Windows.EditControls.UIComboBox cboStringFormatX;
		private Janus.Windows.GridEX.EditControls.EditBox txtTitle;
		private System.Windows.Forms.Label label9;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox6;
		private Janus.Windows.EditControls.UIComboBox cboCurveWidth;
		private System.Windows.Forms.Label label10;

		public frmGraphSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Default ranges of -10 to 10; callers can overwrite them through XMin, XMax, YMin and
			// YMax before showing the form.
			txtX1.Text = "-10";
			txtX2.Text = "10";
			txtY1.Text = "-10";
			txtY2.Text = "10";

			cboFontSize.Items.Clear();
			cboFontSize.Items.Add(4);
			cboFontSize.Items.Add(5);
			cboFontSize.Items.Add(6);
			cboFontSize.Items.Add(7);
			cboFontSize.Items.Add(8);
			cboFontSize.Items.Add(9);
			cboFontSize.Items.Add(10);
			cboFontSize.Items.Add(12);
			cboFontSize.Items.Add(14);
			cboFontSize.Items.Add(16);
			cboFontSize.Items.Add(20);
			cboFontSize.Items.Add(24);
			cboFontSize.Items.Add(36);
			cboFontSize.Items.Add(48);
			// Index 4 selects 8, the fifth entry, which matches the fallback size GraphFont passes
			// when reading the text.
			cboFontSize.SelectedIndex = 4;

			cboCurveWidth.Items.Clear();
			for(int i = 1; i <= 5; i++)
				cboCurveWidth.Items.Add(i.ToString(), i);
			cboCurveWidth.SelectedIndex = 0;

			cbDrawColor.ColorPicker.MoreColorsButtonText = Properties.Resources.MoreColors;

			// Both lists start numeric; the X list is swapped for date/time formats when the X
			// type changes.
			FillNumericFormats(cboStringFormatX);
			FillNumericFormats(cboStringFormatY);

			// Disabled because both lists start at index 0, not at the last Other entry that
			// enables free-text formats.
			txtStringFormatX.Enabled = false;
			txtStringFormatY.Enabled = false;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// Pins the button panel to its shown width by disabling resize and setting equal
			// minimum and maximum widths; skipped in the designer.
			if (!this.DesignMode)
			{
				this.uiPanel2.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
				this.uiPanel2.MinimumSize = new System.Drawing.Size(this.uiPanel2.Width, -1);
				this.uiPanel2.MaximumSize = new System.Drawing.Size(this.uiPanel2.Width, -1);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGraphSettings));
			this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanelGroup();
			this.uiPanel1 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel1Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.uiTab1 = new Janus.Windows.UI.Tab.UITab();
			this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
			this.txtTitle = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label9 = new System.Windows.Forms.Label();
			this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
			this.cboStringFormatY = new Janus.Windows.EditControls.UIComboBox();
			this.cboStringFormatX = new Janus.Windows.EditControls.UIComboBox();
			this.txtStringFormatY = new Janus.Windows.GridEX.EditControls.EditBox();
			this.txtStringFormatX = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.uiGroupBox5 = new Janus.Windows.EditControls.UIGroupBox();
			this.radTypeDateTime = new Janus.Windows.EditControls.UIRadioButton();
			this.radTypeNumeric = new Janus.Windows.EditControls.UIRadioButton();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.txtY2 = new Janus.Windows.GridEX.EditControls.EditBox();
			this.txtY1 = new Janus.Windows.GridEX.EditControls.EditBox();
			this.txtX2 = new Janus.Windows.GridEX.EditControls.EditBox();
			this.txtX1 = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.uiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
			this.uiGroupBox6 = new Janus.Windows.EditControls.UIGroupBox();
			this.cboCurveWidth = new Janus.Windows.EditControls.UIComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.uiGroupBox4 = new Janus.Windows.EditControls.UIGroupBox();
			this.chkItalics = new Janus.Windows.EditControls.UICheckBox();
			this.chkBold = new Janus.Windows.EditControls.UICheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cboFontSize = new Janus.Windows.EditControls.UIComboBox();
			this.uiFontPicker1 = new Janus.Windows.EditControls.UIFontPicker();
			this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
			this.cbDrawColor = new Janus.Windows.EditControls.UIColorButton();
			this.chkDrawGrid = new Janus.Windows.EditControls.UICheckBox();
			this.uiPanel2 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel2Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.cmdHelp = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
			this.uiPanel0.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).BeginInit();
			this.uiPanel1.SuspendLayout();
			this.uiPanel1Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiTab1)).BeginInit();
			this.uiTab1.SuspendLayout();
			this.uiTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
			this.uiGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox5)).BeginInit();
			this.uiGroupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.uiTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox6)).BeginInit();
			this.uiGroupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox4)).BeginInit();
			this.uiGroupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).BeginInit();
			this.uiGroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).BeginInit();
			this.uiPanel2.SuspendLayout();
			this.uiPanel2Container.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiPanelManager1
			// 
			this.uiPanelManager1.ContainerControl = this;
			this.uiPanelManager1.DefaultPanelSettings.CaptionVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionVisible")));
			this.uiPanelManager1.DefaultPanelSettings.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.UseFormFace;
			// 
			// uiPanel0
			// 
			uiPanel0.Id = new System.Guid("8fc9a3ef-72e0-458a-8551-4593a1644c18");
			this.uiPanel0.StaticGroup = true;
			this.uiPanel1.Id = new System.Guid("8386503d-77d2-4f0c-919b-4dbdef5fe40f");
			this.uiPanel0.Panels.Add(this.uiPanel1);
			this.uiPanel2.Id = new System.Guid("426a9874-5eb9-4823-adaf-039663e290ea");
			this.uiPanel0.Panels.Add(this.uiPanel2);
			this.uiPanelManager1.Panels.Add(this.uiPanel0);
			this.uiPanelManager1.BeginPanelInfo();
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("8fc9a3ef-72e0-458a-8551-4593a1644c18"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, Janus.Windows.UI.Dock.PanelDockStyle.Right, true, new System.Drawing.Size(428, 388), true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("8386503d-77d2-4f0c-919b-4dbdef5fe40f"), new System.Guid("8fc9a3ef-72e0-458a-8551-4593a1644c18"), 326, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("426a9874-5eb9-4823-adaf-039663e290ea"), new System.Guid("8fc9a3ef-72e0-458a-8551-4593a1644c18"), 114, true);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("8fc9a3ef-72e0-458a-8551-4593a1644c18"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("8386503d-77d2-4f0c-919b-4dbdef5fe40f"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("426a9874-5eb9-4823-adaf-039663e290ea"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.EndPanelInfo();
			this.uiPanel0.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles;
			resources.ApplyResources(this.uiPanel0, "uiPanel0");
			this.uiPanel0.Name = "uiPanel0";
			// 
			// uiPanel1
			// 
			this.uiPanel1.InnerContainer = this.uiPanel1Container;
			resources.ApplyResources(this.uiPanel1, "uiPanel1");
			this.uiPanel1.Name = "uiPanel1";
			// 
			// uiPanel1Container
			// 
			this.uiPanel1Container.Controls.Add(this.uiTab1);
			resources.ApplyResources(this.uiPanel1Container, "uiPanel1Container");
			this.uiPanel1Container.Name = "uiPanel1Container";
			// 
			// uiTab1
			// 
			resources.ApplyResources(this.uiTab1, "uiTab1");
			this.uiTab1.Name = "uiTab1";
			this.uiTab1.PageBorder = Janus.Windows.UI.Tab.PageBorder.None;
			this.uiTab1.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
																				   this.uiTabPage1,
																				   this.uiTabPage2});
			this.uiTab1.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Office2003;
			// 
			// uiTabPage1
			// 
			this.uiTabPage1.Controls.Add(this.txtTitle);
			this.uiTabPage1.Controls.Add(this.label9);
			this.uiTabPage1.Controls.Add(this.uiGroupBox2);
			this.uiTabPage1.Controls.Add(this.uiGroupBox5);
			this.uiTabPage1.Controls.Add(this.uiGroupBox1);
			resources.ApplyResources(this.uiTabPage1, "uiTabPage1");
			this.uiTabPage1.Name = "uiTabPage1";
			this.uiTabPage1.TabStop = true;
			// 
			// txtTitle
			// 
			resources.ApplyResources(this.txtTitle, "txtTitle");
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Name = "label9";
			// 
			// uiGroupBox2
			// 
			this.uiGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox2.Controls.Add(this.cboStringFormatY);
			this.uiGroupBox2.Controls.Add(this.cboStringFormatX);
			this.uiGroupBox2.Controls.Add(this.txtStringFormatY);
			this.uiGroupBox2.Controls.Add(this.txtStringFormatX);
			this.uiGroupBox2.Controls.Add(this.label8);
			this.uiGroupBox2.Controls.Add(this.label7);
			resources.ApplyResources(this.uiGroupBox2, "uiGroupBox2");
			this.uiGroupBox2.Name = "uiGroupBox2";
			this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// cboStringFormatY
			// 
			this.cboStringFormatY.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboStringFormatY, "cboStringFormatY");
			this.cboStringFormatY.Name = "cboStringFormatY";
			this.cboStringFormatY.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cboStringFormatY.SelectedIndexChanged += new System.EventHandler(this.cboStringFormatY_SelectedIndexChanged);
			// 
			// cboStringFormatX
			// 
			this.cboStringFormatX.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboStringFormatX, "cboStringFormatX");
			this.cboStringFormatX.Name = "cboStringFormatX";
			this.cboStringFormatX.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cboStringFormatX.SelectedIndexChanged += new System.EventHandler(this.cboStringFormatX_SelectedIndexChanged);
			// 
			// txtStringFormatY
			// 
			this.txtStringFormatY.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Ellipsis;
			resources.ApplyResources(this.txtStringFormatY, "txtStringFormatY");
			this.txtStringFormatY.Name = "txtStringFormatY";
			this.txtStringFormatY.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			this.txtStringFormatY.ButtonClick += new System.EventHandler(this.txtStringFormatY_ButtonClick);
			// 
			// txtStringFormatX
			// 
			this.txtStringFormatX.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Ellipsis;
			resources.ApplyResources(this.txtStringFormatX, "txtStringFormatX");
			this.txtStringFormatX.Name = "txtStringFormatX";
			this.txtStringFormatX.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			this.txtStringFormatX.ButtonClick += new System.EventHandler(this.txtStringFormatX_ButtonClick);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// uiGroupBox5
			// 
			this.uiGroupBox5.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox5.Controls.Add(this.radTypeDateTime);
			this.uiGroupBox5.Controls.Add(this.radTypeNumeric);
			resources.ApplyResources(this.uiGroupBox5, "uiGroupBox5");
			this.uiGroupBox5.Name = "uiGroupBox5";
			this.uiGroupBox5.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// radTypeDateTime
			// 
			resources.ApplyResources(this.radTypeDateTime, "radTypeDateTime");
			this.radTypeDateTime.Name = "radTypeDateTime";
			this.radTypeDateTime.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.radTypeDateTime.CheckedChanged += new System.EventHandler(this.radTypeDateTime_CheckedChanged);
			// 
			// radTypeNumeric
			// 
			resources.ApplyResources(this.radTypeNumeric, "radTypeNumeric");
			this.radTypeNumeric.Checked = true;
			this.radTypeNumeric.Name = "radTypeNumeric";
			this.radTypeNumeric.TabStop = true;
			this.radTypeNumeric.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.radTypeNumeric.CheckedChanged += new System.EventHandler(this.radTypeNumeric_CheckedChanged);
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox1.Controls.Add(this.txtY2);
			this.uiGroupBox1.Controls.Add(this.txtY1);
			this.uiGroupBox1.Controls.Add(this.txtX2);
			this.uiGroupBox1.Controls.Add(this.txtX1);
			this.uiGroupBox1.Controls.Add(this.label3);
			this.uiGroupBox1.Controls.Add(this.label4);
			this.uiGroupBox1.Controls.Add(this.label2);
			this.uiGroupBox1.Controls.Add(this.label1);
			resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// txtY2
			// 
			resources.ApplyResources(this.txtY2, "txtY2");
			this.txtY2.Name = "txtY2";
			this.txtY2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// txtY1
			// 
			resources.ApplyResources(this.txtY1, "txtY1");
			this.txtY1.Name = "txtY1";
			this.txtY1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// txtX2
			// 
			resources.ApplyResources(this.txtX2, "txtX2");
			this.txtX2.Name = "txtX2";
			this.txtX2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// txtX1
			// 
			resources.ApplyResources(this.txtX1, "txtX1");
			this.txtX1.Name = "txtX1";
			this.txtX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// uiTabPage2
			// 
			this.uiTabPage2.Controls.Add(this.uiGroupBox6);
			this.uiTabPage2.Controls.Add(this.uiGroupBox4);
			this.uiTabPage2.Controls.Add(this.uiGroupBox3);
			resources.ApplyResources(this.uiTabPage2, "uiTabPage2");
			this.uiTabPage2.Name = "uiTabPage2";
			this.uiTabPage2.TabStop = true;
			// 
			// uiGroupBox6
			// 
			this.uiGroupBox6.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox6.Controls.Add(this.cboCurveWidth);
			this.uiGroupBox6.Controls.Add(this.label10);
			resources.ApplyResources(this.uiGroupBox6, "uiGroupBox6");
			this.uiGroupBox6.Name = "uiGroupBox6";
			this.uiGroupBox6.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// cboCurveWidth
			// 
			this.cboCurveWidth.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboCurveWidth, "cboCurveWidth");
			this.cboCurveWidth.Name = "cboCurveWidth";
			this.cboCurveWidth.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// uiGroupBox4
			// 
			this.uiGroupBox4.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox4.Controls.Add(this.chkItalics);
			this.uiGroupBox4.Controls.Add(this.chkBold);
			this.uiGroupBox4.Controls.Add(this.label6);
			this.uiGroupBox4.Controls.Add(this.label5);
			this.uiGroupBox4.Controls.Add(this.cboFontSize);
			this.uiGroupBox4.Controls.Add(this.uiFontPicker1);
			resources.ApplyResources(this.uiGroupBox4, "uiGroupBox4");
			this.uiGroupBox4.Name = "uiGroupBox4";
			this.uiGroupBox4.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// chkItalics
			// 
			resources.ApplyResources(this.chkItalics, "chkItalics");
			this.chkItalics.Name = "chkItalics";
			// 
			// chkBold
			// 
			resources.ApplyResources(this.chkBold, "chkBold");
			this.chkBold.Name = "chkBold";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Name = "label6";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Name = "label5";
			// 
			// cboFontSize
			// 
			resources.ApplyResources(this.cboFontSize, "cboFontSize");
			this.cboFontSize.Name = "cboFontSize";
			this.cboFontSize.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// uiFontPicker1
			// 
			resources.ApplyResources(this.uiFontPicker1, "uiFontPicker1");
			this.uiFontPicker1.Name = "uiFontPicker1";
			this.uiFontPicker1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// uiGroupBox3
			// 
			this.uiGroupBox3.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox3.Controls.Add(this.cbDrawColor);
			this.uiGroupBox3.Controls.Add(this.chkDrawGrid);
			resources.ApplyResources(this.uiGroupBox3, "uiGroupBox3");
			this.uiGroupBox3.Name = "uiGroupBox3";
			this.uiGroupBox3.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// cbDrawColor
			// 
			cbDrawColor.ColorPicker.AutomaticColor = ((System.Drawing.Color)(resources.GetObject("cbDrawColor.ColorPicker.AutomaticColor")));
			cbDrawColor.ColorPicker.BorderStyle = Janus.Windows.UI.BorderStyle.None;
			cbDrawColor.ColorPicker.Location = ((System.Drawing.Point)(resources.GetObject("cbDrawColor.ColorPicker.Location")));
			cbDrawColor.ColorPicker.MoreColorsButtonText = resources.GetString("cbDrawColor.ColorPicker.MoreColorsButtonText");
			cbDrawColor.ColorPicker.Name = "";
			cbDrawColor.ColorPicker.SelectedColor = System.Drawing.Color.LightCyan;
			cbDrawColor.ColorPicker.ShowAutomaticButton = ((bool)(resources.GetObject("cbDrawColor.ColorPicker.ShowAutomaticButton")));
			cbDrawColor.ColorPicker.Size = ((System.Drawing.Size)(resources.GetObject("cbDrawColor.ColorPicker.Size")));
			cbDrawColor.ColorPicker.TabIndex = ((int)(resources.GetObject("cbDrawColor.ColorPicker.TabIndex")));
			cbDrawColor.ColorPicker.MoreColorsButtonClick += new System.EventHandler(this.cbDrawColor_ColorPicker_MoreColorsButtonClick);
			resources.ApplyResources(this.cbDrawColor, "cbDrawColor");
			this.cbDrawColor.Name = "cbDrawColor";
			this.cbDrawColor.SelectedColor = System.Drawing.Color.LightCyan;
			this.cbDrawColor.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// chkDrawGrid
			// 
			this.chkDrawGrid.Checked = true;
			this.chkDrawGrid.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.chkDrawGrid, "chkDrawGrid");
			this.chkDrawGrid.Name = "chkDrawGrid";
			this.chkDrawGrid.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.chkDrawGrid.CheckedChanged += new System.EventHandler(this.chkDrawGrid_CheckedChanged);
			// 
			// uiPanel2
			// 
			this.uiPanel2.AllowResize = Janus.Windows.UI.InheritableBoolean.True;
			this.uiPanel2.InnerContainer = this.uiPanel2Container;
			resources.ApplyResources(this.uiPanel2, "uiPanel2");
			this.uiPanel2.Name = "uiPanel2";
			// 
			// uiPanel2Container
			// 
			this.uiPanel2Container.Controls.Add(this.cmdHelp);
			this.uiPanel2Container.Controls.Add(this.cmdCancel);
			this.uiPanel2Container.Controls.Add(this.cmdOK);
			resources.ApplyResources(this.uiPanel2Container, "uiPanel2Container");
			this.uiPanel2Container.Name = "uiPanel2Container";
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
			// frmGraphSettings
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.uiPanel0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGraphSettings";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.frmGraphSettings_Activated);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
			this.uiPanel0.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).EndInit();
			this.uiPanel1.ResumeLayout(false);
			this.uiPanel1Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiTab1)).EndInit();
			this.uiTab1.ResumeLayout(false);
			this.uiTabPage1.ResumeLayout(false);
			this.uiTabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
			this.uiGroupBox2.ResumeLayout(false);
			this.uiGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox5)).EndInit();
			this.uiGroupBox5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.uiGroupBox1.PerformLayout();
			this.uiTabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox6)).EndInit();
			this.uiGroupBox6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox4)).EndInit();
			this.uiGroupBox4.ResumeLayout(false);
			this.uiGroupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).EndInit();
			this.uiGroupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).EndInit();
			this.uiPanel2.ResumeLayout(false);
			this.uiPanel2Container.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		public string GraphTitle
		{
			get { return txtTitle.Text.Trim(); }
			set { txtTitle.Text = value; }
		}

		public bool XAxisDataTypeChanged()
		{
			return XAxisDataType != oldXAxisType;
		}

		/// <summary>
		/// Uses the edit boxes' Modified flags, which the first activation resets, so values placed
		/// by the property setters before showing do not count.
		/// </summary>
		public bool RangeChanged()
		{
			return txtX1.Modified || txtX2.Modified || txtY1.Modified || txtY2.Modified;
		}

		/// <summary>
		/// Any state other than radTypeNumeric checked is read as date/time. XMin, XMax and
		/// StringFormatX depend on the current type and the format list it loads, so set this
		/// property before them.
		/// </summary>
		public AxisDataTypes XAxisDataType
		{
			get
			{
				if(radTypeNumeric.Checked)
					return AxisDataTypes.axNumeric;
				else
					return AxisDataTypes.axDateTime;
			}
			set
			{
				switch(value)
				{
					case AxisDataTypes.axNumeric:
						radTypeNumeric.Checked = true;
						break;
					case AxisDataTypes.axDateTime:
						radTypeDateTime.Checked = true;
						break;
				}
			}
		}

		/// <summary>
		/// The last list item is the Other entry with an empty value; when it is selected the
		/// free-text box supplies the format, otherwise the item's stored specifier does.
		/// </summary>
		public string StringFormatX
		{
			get
			{
				if(cboStringFormatX.SelectedIndex == cboStringFormatX.Items.Count - 1)
					return txtStringFormatX.Text;
				else
					return cboStringFormatX.SelectedValue.ToString();
			}
			set
			{
				bool bFound = false;
				foreach(Janus.Windows.EditControls.UIComboBoxItem ci in cboStringFormatX.Items)
				{
					if(ci.Value.ToString() == value)
					{
						cboStringFormatX.SelectedIndex = ci.Index;
						bFound = true;
						break;
					}
				}
				// Example: "f2" matches the sixth numeric item and leaves the text box disabled;
				// "0.00" matches nothing, so Other is selected and the text is copied in. An empty
				// value matches Other itself, enabling the box but keeping its old text.
				if(bFound)
					txtStringFormatX.Enabled = value == "";
				else
				{
					cboStringFormatX.SelectedIndex = cboStringFormatX.Items.Count - 1;
					txtStringFormatX.Enabled = true;
					txtStringFormatX.Text = value;
				}

				
			}
		}

		/// <summary>
		/// Same scheme as StringFormatX, but the Y list is always numeric.
		/// </summary>
		public string StringFormatY
		{
			get
			{
				if(cboStringFormatY.SelectedIndex == cboStringFormatY.Items.Count - 1)
					return txtStringFormatY.Text;
				else
					return cboStringFormatY.SelectedValue.ToString();
			}
			set
			{
				bool bFound = false;
				foreach(Janus.Windows.EditControls.UIComboBoxItem ci in cboStringFormatY.Items)
				{
					if(ci.Value.ToString() == value)
					{
						cboStringFormatY.SelectedIndex = ci.Index;
						bFound = true;
						break;
					}
				}
				if(bFound)
					txtStringFormatY.Enabled = value == "";
				else
				{
					cboStringFormatY.SelectedIndex = cboStringFormatY.Items.Count - 1;
					txtStringFormatY.Enabled = true;
					txtStringFormatY.Text = value;
				}
			}
		}

		public int CurveWidth
		{
			get { return (int) cboCurveWidth.SelectedValue; }
			set 
			{ 
				try
				{
					// If the assignment throws, the width falls back to the first item, 1.
					cboCurveWidth.SelectedValue = value; 
				}
				catch(Exception)
				{
					cboCurveWidth.SelectedIndex = 0;
				}
			}
		}

		public double XMin
		{
			get 
			{ 
				// Date/time bounds are held as doubles through clsDoubleConvert; Convert parses
				// the text with the current culture.
				if(XAxisDataType == AxisDataTypes.axNumeric)
					return Convert.ToDouble(txtX1.Text);
				else
					return clsDoubleConvert.Date2Double(Convert.ToDateTime(txtX1.Text));
			}
			set 
			{
				// The date branch writes the short date pattern "d", so any time of day in value
				// is dropped from the text.
				if(XAxisDataType == AxisDataTypes.axNumeric)
					txtX1.Text = value.ToString();
				else
					txtX1.Text = clsDoubleConvert.Double2Date(value).ToString("d");
			}
		}

		public double XMax
		{
			get 
			{
				// Same conversions as XMin, applied to the upper bound.
				if(XAxisDataType == AxisDataTypes.axNumeric)
					return Convert.ToDouble(txtX2.Text);
				else
					return clsDoubleConvert.Date2Double(Convert.ToDateTime(txtX2.Text));
			}
			set 
			{
				if(XAxisDataType == AxisDataTypes.axNumeric)
					txtX2.Text = value.ToString();
				else
					txtX2.Text = clsDoubleConvert.Double2Date(value).ToString("d");
			}
		}

		public double YMin
		{
			get { return Convert.ToDouble(txtY1.Text); }
			set { txtY1.Text = value.ToString(); }
		}

		public double YMax
		{
			get { return Convert.ToDouble(txtY2.Text); }
			set { txtY2.Text = value.ToString(); }
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// A validation failure leaves the dialog open with focus on the offending field.
			if(!IsValid())
				return;
			if(!bNew)
			{
				// Only an existing graph asks for confirmation when the X type changed; any answer
				// other than Yes keeps the dialog open.
				if(XAxisDataTypeChanged())
				{
					if(Program.QuestionMsgBox(Properties.Resources.GS01) != DialogResult.Yes)
						return;
				}
			}
			// Set before Close so the caller sees the acceptance once the form returns.
			bOK = true;
			this.Close();
		}

		/// <summary>
		/// Checks in order title, X1, X2, X ordering, Y1, Y2, Y ordering and font size, stopping at
		/// the first failure with a message and focus on that field. X is checked as numbers or
		/// dates by the selected type, and bounds must be strictly increasing: X1 = 5 with X2 = 5
		/// fails.
		/// </summary>
		private bool IsValid()
		{
			if(txtTitle.Text.Trim() == "")
			{
				Program.ErrMsgBox(Properties.Resources.GS02);
				txtTitle.Focus();
				return false;
			}

			if(radTypeNumeric.Checked)
			{
				if(!KS.Common.Strings.IsNumeric(txtX1.Text))
				{
					Program.ErrMsgBox(Properties.Resources.InvalidValue + ": X 1");
					txtX1.Focus();
					return false;
				}

				if(!KS.Common.Strings.IsNumeric(txtX2.Text))
				{
					Program.ErrMsgBox(Properties.Resources.InvalidValue + ": X 2");
					txtX2.Focus();
					return false;
				}
				if(Convert.ToDouble(txtX1.Text) >= Convert.ToDouble(txtX2.Text))
				{
					Program.ErrMsgBox(Properties.Resources.Valid05);
					txtX2.Focus();
					return false;
				}
			}
			else
			{
				if(!KS.Common.Strings.IsDate(txtX1.Text))
				{
					Program.ErrMsgBox(Properties.Resources.InvalidValue + ": X 1");
					txtX1.Focus();
					return false;
				}

				if(!KS.Common.Strings.IsDate(txtX2.Text))
				{
					Program.ErrMsgBox(Properties.Resources.InvalidValue + ": X 2");
					txtX2.Focus();
					return false;
				}
				if(Convert.ToDateTime(txtX1.Text) >= Convert.ToDateTime(txtX2.Text))
				{
					Program.ErrMsgBox(Properties.Resources.Valid05);
					txtX2.Focus();
					return false;
				}
			}

			if(!KS.Common.Strings.IsNumeric(txtY1.Text))
			{
				Program.ErrMsgBox(Properties.Resources.InvalidValue + ": Y 1");
				txtY1.Focus();
				return false;
			}

			if(!KS.Common.Strings.IsNumeric(txtY2.Text))
			{
				Program.ErrMsgBox(Properties.Resources.InvalidValue + ": Y 2");
				txtY2.Focus();
				return false;
			}
			if(Convert.ToDouble(txtY1.Text) >= Convert.ToDouble(txtY2.Text))
			{
				Program.ErrMsgBox(Properties.Resources.Valid06);
				txtY2.Focus();
				return false;
			}

			// The font size box accepts typed text, so it must be a positive number; 0 or -2 is
			// rejected.
			if(!KS.Common.Strings.IsNumeric(cboFontSize.Text) || Convert.ToDouble(cboFontSize.Text) <= 0)
			{
				Program.ErrMsgBox(Properties.Resources.GS03);
				cboFontSize.Focus();
				return false;
			}

			return true;
		}

		private void cbDrawColor_ColorPicker_MoreColorsButtonClick(object sender, System.EventArgs e)
		{
			// Show a standard color dialog.
			System.Windows.Forms.ColorDialog dlg = new System.Windows.Forms.ColorDialog();
			// FullOpen shows the custom color section at once; the chosen color replaces the
			// picker's color only when the user confirms.
			dlg.FullOpen = true;
			dlg.AnyColor = true;

			if( dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK )
			{
				cbDrawColor.SelectedColor = dlg.Color;
			}
			dlg.Dispose();
			dlg = null;
		}

		private void chkDrawGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		/// <summary>
		/// The grid color matters only while the grid is drawn, so its picker's enabled state
		/// follows the check box.
		/// </summary>
		private void EnableControls()
		{
			cbDrawColor.Enabled = chkDrawGrid.Checked;
		}

		public bool DrawGrid
		{
			get { return chkDrawGrid.Checked; }
			set 
			{
				chkDrawGrid.Checked = value; 
				// Called directly as well, keeping the color picker in step even when no change
				// event fires.
				EnableControls();
			}
		}

		public System.Drawing.Color GridLineColor
		{
			get { return cbDrawColor.SelectedColor; }
			set { cbDrawColor.SelectedColor = value; }
		}

		public System.Drawing.Font GraphFont
		{
			get 
			{ 
				// The size comes from the combo text, with 8 passed as the fallback; bold and
				// italic are OR-ed into the style. Example: 12 with both boxes checked gives a 12
				// pt Bold and Italic font. A new Font is built on each read.
				double fSize = KS.Common.Strings.GetSafeDouble(cboFontSize.Text, 8);
				System.Drawing.FontStyle fStyle = System.Drawing.FontStyle.Regular;
				if(chkBold.Checked)
					fStyle |= System.Drawing.FontStyle.Bold;
				if(chkItalics.Checked)
					fStyle |= System.Drawing.FontStyle.Italic;
				
				System.Drawing.Font fFont = new System.Drawing.Font((System.Drawing.FontFamily) uiFontPicker1.SelectedValue, (float) fSize, fStyle);
				
				return fFont;
			}
			set
			{
				// Only family, size, bold and italic are copied; other style flags of value are
				// not represented in the dialog.
				uiFontPicker1.SelectedValue = value.FontFamily;
				cboFontSize.Text = value.Size.ToString();
				chkBold.Checked = value.Bold;
				chkItalics.Checked = value.Italic;
			}

		}

		/// <summary>
		/// Fills a list with .NET numeric format specifiers; the empty-valued Other entry must stay
		/// last because the StringFormat properties and selection handlers treat the last index as
		/// free text.
		/// </summary>
		private void FillNumericFormats(Janus.Windows.EditControls.UIComboBox cbo)
		{
			cbo.Items.Clear();
			cbo.Items.Add(Properties.Resources.StringFormatN01, "g");
			cbo.Items.Add(Properties.Resources.StringFormatN02, "c");
			cbo.Items.Add(Properties.Resources.StringFormatN03, "e");
			cbo.Items.Add(Properties.Resources.StringFormatN04, "f0");
			cbo.Items.Add(Properties.Resources.StringFormatN05, "f1");
			cbo.Items.Add(Properties.Resources.StringFormatN06, "f2");
			cbo.Items.Add(Properties.Resources.StringFormatN07, "f4");
			cbo.Items.Add(Properties.Resources.StringFormatN08, "f6");
			cbo.Items.Add(Properties.Resources.StringFormatN09, "f8");
			cbo.Items.Add(Properties.Resources.StringFormatN10 , "n");
			cbo.Items.Add(Properties.Resources.StringFormatOther, "");
			cbo.SelectedIndex = 0;
		}

		/// <summary>
		/// Standard DateTime format specifiers, used only for the X list; ends with the same Other
		/// entry.
		/// </summary>
		private void FillDateTimeFormats(Janus.Windows.EditControls.UIComboBox cbo)
		{
			cbo.Items.Clear();
			cbo.Items.Add(Properties.Resources.StringFormatD01 , "d");
			cbo.Items.Add(Properties.Resources.StringFormatD02, "D");
			cbo.Items.Add(Properties.Resources.StringFormatD03 , "t");
			cbo.Items.Add(Properties.Resources.StringFormatD04, "T");
			cbo.Items.Add(Properties.Resources.StringFormatD05, "f");
			cbo.Items.Add(Properties.Resources.StringFormatD06, "F");
			cbo.Items.Add(Properties.Resources.StringFormatD07, "g");
			cbo.Items.Add(Properties.Resources.StringFormatD08 , "G");
			cbo.Items.Add(Properties.Resources.StringFormatD09 , "M");
			cbo.Items.Add(Properties.Resources.StringFormatD10, "r");
			cbo.Items.Add(Properties.Resources.StringFormatD11, "s");
			cbo.Items.Add(Properties.Resources.StringFormatD12, "u");
			cbo.Items.Add(Properties.Resources.StringFormatD13, "U");
			cbo.Items.Add(Properties.Resources.StringFormatD14, "Y");
			cbo.Items.Add(Properties.Resources.StringFormatOther , "");
			cbo.SelectedIndex = 0;
		}

		private void cboStringFormatX_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Free text is editable only while Other, the last item, is selected.
			txtStringFormatX.Enabled = cboStringFormatX.SelectedIndex == cboStringFormatX.Items.Count - 1;
		}

		private void cboStringFormatY_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtStringFormatY.Enabled = cboStringFormatY.SelectedIndex == cboStringFormatY.Items.Count - 1;
		}

		private void radTypeNumeric_CheckedChanged(object sender, System.EventArgs e)
		{
			// Fires when the button is checked and when it is cleared, so it handles both
			// directions of a type switch. Refilling resets the X format to the first item,
			// discarding any previous choice.
			if(radTypeNumeric.Checked)
			{
				FillNumericFormats(cboStringFormatX);
				// Bounds that parse as dates are replaced by the numeric defaults -10 and 10.
				if(KS.Common.Strings.IsDate(txtX1.Text))
					txtX1.Text = "-10";
				if(KS.Common.Strings.IsDate(txtX2.Text))
					txtX2.Text = "10";
			}
			else
			{
				FillDateTimeFormats(cboStringFormatX);
				// Values that are not dates become one month before and after today, written as
				// short dates, so X1 stays below X2 for validation.
				if(!KS.Common.Strings.IsDate(txtX1.Text))
					txtX1.Text = System.DateTime.Now.AddMonths(-1).ToString("d");
				if(!KS.Common.Strings.IsDate(txtX2.Text))
					txtX2.Text = System.DateTime.Now.AddMonths(1).ToString("d");
			}
			
		}

		private void radTypeDateTime_CheckedChanged(object sender, System.EventArgs e)
		{
			;
		}

		private void txtStringFormatX_ButtonClick(object sender, System.EventArgs e)
		{
			string s = "";
			// Previews the typed format on 1234.56789 or on the current time, matching the X type;
			// an invalid specifier throws and its message is shown instead.
			if(radTypeNumeric.Checked)
			{
				double d = 1234.56789;
				try
				{
					s = d.ToString(txtStringFormatX.Text);
				}
				catch(Exception ex)
				{
					Program.ErrMsgBox(ex.Message);
					return;
				}
			}
			else
			{
				DateTime dt = DateTime.Now;
				try
				{
					s = dt.ToString(txtStringFormatX.Text);
				}
				catch(Exception ex)
				{
					Program.ErrMsgBox(ex.Message);
					return;
				}
			}

			Program.InfoMsgBox(s);
		}

		private void txtStringFormatY_ButtonClick(object sender, System.EventArgs e)
		{
			string s = "";
			// Y is always numeric, so only the number sample is used.
			double d = 1234.56789;
			try
			{
				s = d.ToString(txtStringFormatY.Text);
			}
			catch(Exception ex)
			{
				Program.ErrMsgBox(ex.Message);
				return;
			}

			Program.InfoMsgBox(s);
		}

		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_GraphSettings);
		}

		private void frmGraphSettings_Activated(object sender, System.EventArgs e)
		{
			if(!bActivated)
			{
				bActivated = true;
				// Runs once, after the caller's setters have filled the boxes: records the
				// baseline X type and clears Modified so later checks see only user edits.
				txtTitle.Focus();
				oldXAxisType = XAxisDataType;
				txtX1.Modified = false;
				txtX2.Modified = false;
				txtY1.Modified = false;
				txtY2.Modified = false;
			}

		}

	}
}
