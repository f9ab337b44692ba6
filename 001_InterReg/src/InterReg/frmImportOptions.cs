/*
 * A modal dialog that collects import settings: an optional X range, number and date formats, and
 * how Y values are cumulated. The caller sets XAxisDataType to pick which cumulation controls are
 * visible. The first activation and every checkbox change go through EnableControls, so dependent
 * inputs are only editable while their checkbox allows it. OK runs IsValid and only then sets bOK
 * and closes. Callers should check bOK before reading the control values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using KS.Common;
using KS.ErrorHandler;

namespace InterReg
{
    public class frmImportOptions : KS.VisualStyles.VistaWindow
    {
        /// <summary>
        /// True only after OK has passed validation. It stays false when the form closes through
        /// Cancel, Escape or the close box.
        /// </summary>
        public bool bOK;
        /// <summary>
        /// Makes EnableControls run on the first Activated event only, not each time the dialog
        /// regains focus.
        /// </summary>
        private bool bActivated;
        private AxisDataTypes pXAxisDataType;

        /// <summary>
        /// The setter changes only Visible. Numeric shows chkGroupInteger, DateTime shows the three
        /// day/month/year radios, and any other type hides all four. Enabled is managed separately
        /// by EnableControls.
        /// </summary>
        public AxisDataTypes XAxisDataType
        {
            get { return this.pXAxisDataType; }
            set {
                this.pXAxisDataType = value;

                this.chkGroupInteger.Visible = (this.pXAxisDataType == AxisDataTypes.axNumeric);
                this.radCulmDay.Visible = this.pXAxisDataType == AxisDataTypes.axDateTime;
                this.radCulmMonth.Visible = this.pXAxisDataType == AxisDataTypes.axDateTime;
                this.radCulmYear.Visible = this.pXAxisDataType == AxisDataTypes.axDateTime;
            }
        }

        /// <summary>
        /// Each combo gets a resource caption paired with a culture name ("en-US" or "de-DE") as
        /// the second argument. Index 0 is selected so both combos start with a selection.
        /// </summary>
        public frmImportOptions()
        {
            InitializeComponent();
            this.cboNumberFormat.Items.Clear();
            this.cboNumberFormat.Items.Add(Properties.Resources.IMP01, "en-US");
            this.cboNumberFormat.Items.Add(Properties.Resources.IMP02, "de-DE");
            this.cboNumberFormat.SelectedIndex = 0;
            this.cboDateFormats.Items.Clear();
            this.cboDateFormats.Items.Add(Properties.Resources.IMP03, "en-US");
            this.cboDateFormats.Items.Add(Properties.Resources.IMP04, "de-DE");
            this.cboDateFormats.SelectedIndex = 0;
        }

        /// <summary>
        /// Outside the designer, the button panel's width is pinned by setting its minimum and
        /// maximum width to the current width and turning resizing off. The designer leaves
        /// resizing on.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!DesignMode)
            {
                this.uiPanel2.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
                this.uiPanel2.MinimumSize = new Size(this.uiPanel2.Width, -1);
                this.uiPanel2.MaximumSize = new Size(this.uiPanel2.Width, -1);
            }
        }

        /// <summary>
        /// Runs after the designer's checkbox defaults are in place, so the initial enabled states
        /// match them.
        /// </summary>
        private void frmImportOptions_Activated(object sender, System.EventArgs e)
        {
            if (!this.bActivated)
            {
                this.bActivated = true;
                this.EnableControls();
            }
        }

        /// <summary>
        /// When validation fails, the form stays open and IsValid has already focused the offending
        /// box.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            if (!this.IsValid())
            {
                return;
            }

            this.bOK = true;
            this.Close();
        }

        /// <summary>
        /// Closing comes from DialogResult.Cancel, which InitializeComponent assigns, so bOK simply
        /// stays false.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
        }

        private void cmdHelp_Click(object sender, System.EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_ImportOptions);
        }

        /// <summary>
        /// Checks run only when chkRangeAll is unchecked, and any axis type other than numeric or
        /// DateTime passes. Both bounds must parse and Min must be strictly below Max. For example,
        /// "5" and "5" fail because 5 &gt;= 5, and focus goes to X-Max. The first failing check
        /// shows its message and stops.
        /// </summary>
        private bool IsValid()
        {
            if (!this.chkRangeAll.Checked)
            {
                if (this.XAxisDataType == AxisDataTypes.axNumeric)
                {
                    if (!Strings.IsNumeric(this.txtXMin.Text))
                    {
                        Program.ErrMsgBox(Properties.Resources.InvalidValue + ": X-Min");
                        this.txtXMin.Focus();
                        return false;
                    }

                    if (!Strings.IsNumeric(this.txtXMax.Text))
                    {
                        Program.ErrMsgBox(Properties.Resources.InvalidValue + ": X-Max");
                        this.txtXMax.Focus();
                        return false;
                    }

                    if (System.Convert.ToDouble(this.txtXMin.Text) >= System.Convert.ToDouble(this.txtXMax.Text))
                    {
                        Program.ErrMsgBox(Properties.Resources.IMP05);
                        this.txtXMax.Focus();
                        return false;
                    }
                }
                else if (this.XAxisDataType == AxisDataTypes.axDateTime)
                {
                    if (!Strings.IsDate(this.txtXMin.Text))
                    {
                        Program.ErrMsgBox(Properties.Resources.InvalidValue + ": X-Min");
                        this.txtXMin.Focus();
                        return false;
                    }

                    if (!Strings.IsDate(this.txtXMax.Text))
                    {
                        Program.ErrMsgBox(Properties.Resources.InvalidValue + ": X-Max");
                        this.txtXMax.Focus();
                        return false;
                    }

                    if (System.Convert.ToDateTime(this.txtXMin.Text) >= System.Convert.ToDateTime(this.txtXMax.Text))
                    {
                        Program.ErrMsgBox(Properties.Resources.IMP05);
                        this.txtXMax.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// All four checkbox handlers call the same full recompute, so the order in which the boxes
        /// change does not matter.
        /// </summary>
        private void chkRangeAll_CheckedChanged(object sender, System.EventArgs e)
        {
            this.EnableControls();
        }

        private void chkNumberFormatAuto_CheckedChanged(object sender, System.EventArgs e)
        {
            this.EnableControls();
        }

        private void chkDateFormatAuto_CheckedChanged(object sender, System.EventArgs e)
        {
            this.EnableControls();
        }

        private void chkCumulusYValues_CheckedChanged(object sender, System.EventArgs e)
        {
            this.EnableControls();
        }

        /// <summary>
        /// Range boxes and labels are disabled while chkRangeAll is checked. Each format combo is
        /// disabled while its Auto box is checked. The cumulation radios and chkGroupInteger are
        /// enabled only while chkCumulusYValues is checked. With the designer defaults, every one
        /// of these starts disabled.
        /// </summary>
        private void EnableControls()
        {
            this.txtXMin.Enabled = !this.chkRangeAll.Checked;
            this.txtXMax.Enabled = !this.chkRangeAll.Checked;
            this.lblXMin.Enabled = !this.chkRangeAll.Checked;
            this.lblXMax.Enabled = !this.chkRangeAll.Checked;
            this.cboNumberFormat.Enabled = !this.chkNumberFormatAuto.Checked;
            this.cboDateFormats.Enabled = !this.chkDateFormatAuto.Checked;
            this.radCulmDay.Enabled = this.chkCumulusYValues.Checked;
            this.radCulmMonth.Enabled = this.chkCumulusYValues.Checked;
            this.radCulmYear.Enabled = this.chkCumulusYValues.Checked;
            this.chkGroupInteger.Enabled = this.chkCumulusYValues.Checked;
        }

        #region Vom Designer generiert

        /// <summary>
        /// Disposes the container that owns uiPanelManager1, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components;
        private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
        private Janus.Windows.UI.Dock.UIPanelGroup uiPanel0;
        private Janus.Windows.UI.Dock.UIPanel uiPanel1;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel1Container;
        internal Janus.Windows.EditControls.UIGroupBox grpRange;
        internal Janus.Windows.GridEX.EditControls.EditBox txtXMax;
        internal Janus.Windows.GridEX.EditControls.EditBox txtXMin;
        internal Janus.Windows.EditControls.UICheckBox chkRangeAll;
        private System.Windows.Forms.Label lblXMax;
        private System.Windows.Forms.Label lblXMin;
        internal Janus.Windows.EditControls.UIComboBox cboDateFormats;
        internal Janus.Windows.EditControls.UICheckBox chkDateFormatAuto;
        internal Janus.Windows.EditControls.UIComboBox cboNumberFormat;
        internal Janus.Windows.EditControls.UICheckBox chkNumberFormatAuto;
        private Janus.Windows.EditControls.UIButton cmdHelp;
        private Janus.Windows.EditControls.UIButton cmdCancel;
        private Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UIGroupBox grpCumulus;
        internal Janus.Windows.EditControls.UICheckBox chkGroupInteger;
        internal Janus.Windows.EditControls.UIRadioButton radCulmDay;
        internal Janus.Windows.EditControls.UIRadioButton radCulmMonth;
        internal Janus.Windows.EditControls.UIRadioButton radCulmYear;
        internal Janus.Windows.EditControls.UICheckBox chkCumulusYValues;
        internal Janus.Windows.EditControls.UIGroupBox grpDates;
        internal Janus.Windows.EditControls.UIGroupBox grpNumbers;
        private Janus.Windows.UI.Dock.UIPanel uiPanel2;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel2Container;

        /// <summary>
        /// Designer layout: uiPanel0 holds uiPanel1 with the four option groups and uiPanel2 with
        /// the buttons. The GUIDs in AddDockPanelInfo must equal the panels' Id values. Defaults
        /// checked here are chkRangeAll, both Auto boxes, chkGroupInteger and radCulmMonth. OK is
        /// the AcceptButton and Cancel is the CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportOptions));
            this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanel1 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel1Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.grpCumulus = new Janus.Windows.EditControls.UIGroupBox();
            this.chkGroupInteger = new Janus.Windows.EditControls.UICheckBox();
            this.radCulmDay = new Janus.Windows.EditControls.UIRadioButton();
            this.radCulmMonth = new Janus.Windows.EditControls.UIRadioButton();
            this.radCulmYear = new Janus.Windows.EditControls.UIRadioButton();
            this.chkCumulusYValues = new Janus.Windows.EditControls.UICheckBox();
            this.grpRange = new Janus.Windows.EditControls.UIGroupBox();
            this.txtXMax = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtXMin = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chkRangeAll = new Janus.Windows.EditControls.UICheckBox();
            this.lblXMax = new System.Windows.Forms.Label();
            this.lblXMin = new System.Windows.Forms.Label();
            this.grpDates = new Janus.Windows.EditControls.UIGroupBox();
            this.cboDateFormats = new Janus.Windows.EditControls.UIComboBox();
            this.chkDateFormatAuto = new Janus.Windows.EditControls.UICheckBox();
            this.grpNumbers = new Janus.Windows.EditControls.UIGroupBox();
            this.cboNumberFormat = new Janus.Windows.EditControls.UIComboBox();
            this.chkNumberFormatAuto = new Janus.Windows.EditControls.UICheckBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.grpCumulus)).BeginInit();
            this.grpCumulus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpRange)).BeginInit();
            this.grpRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDates)).BeginInit();
            this.grpDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpNumbers)).BeginInit();
            this.grpNumbers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).BeginInit();
            this.uiPanel2.SuspendLayout();
            this.uiPanel2Container.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanelManager1
            // 
            this.uiPanelManager1.ContainerControl = this;
            this.uiPanelManager1.DefaultPanelSettings.CaptionVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionVisible")));
            this.uiPanelManager1.DefaultPanelSettings.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.Flat;
            this.uiPanel0.Id = new System.Guid("c8b5d29a-a1d9-4789-9d81-5785de9a281a");
            this.uiPanel0.StaticGroup = true;
            this.uiPanel1.Id = new System.Guid("3d571079-2ec5-4202-91b7-bb75de8c23a9");
            this.uiPanel0.Panels.Add(this.uiPanel1);
            this.uiPanel2.Id = new System.Guid("9243fa53-2a64-43ab-95dd-f77325b47ec6");
            this.uiPanel0.Panels.Add(this.uiPanel2);
            this.uiPanelManager1.Panels.Add(this.uiPanel0);
            this.uiPanelManager1.BeginPanelInfo();
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("c8b5d29a-a1d9-4789-9d81-5785de9a281a"), Janus.Windows.UI.Dock.PanelGroupStyle.Tab, Janus.Windows.UI.Dock.PanelDockStyle.Fill, true, new System.Drawing.Size(426, 413), true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("3d571079-2ec5-4202-91b7-bb75de8c23a9"), new System.Guid("c8b5d29a-a1d9-4789-9d81-5785de9a281a"), 316, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("9243fa53-2a64-43ab-95dd-f77325b47ec6"), new System.Guid("c8b5d29a-a1d9-4789-9d81-5785de9a281a"), 106, true);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("c8b5d29a-a1d9-4789-9d81-5785de9a281a"), Janus.Windows.UI.Dock.PanelGroupStyle.Tab, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("3d571079-2ec5-4202-91b7-bb75de8c23a9"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("9243fa53-2a64-43ab-95dd-f77325b47ec6"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.EndPanelInfo();
            // 
            // uiPanel0
            // 
            this.uiPanel0.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.Tab;
            resources.ApplyResources(this.uiPanel0, "uiPanel0");
            this.uiPanel0.Name = "uiPanel0";
            // 
            // uiPanel1
            // 
            this.uiPanel1.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.Default;
            this.uiPanel1.InnerContainer = this.uiPanel1Container;
            resources.ApplyResources(this.uiPanel1, "uiPanel1");
            this.uiPanel1.Name = "uiPanel1";
            // 
            // uiPanel1Container
            // 
            this.uiPanel1Container.Controls.Add(this.grpCumulus);
            this.uiPanel1Container.Controls.Add(this.grpRange);
            this.uiPanel1Container.Controls.Add(this.grpDates);
            this.uiPanel1Container.Controls.Add(this.grpNumbers);
            resources.ApplyResources(this.uiPanel1Container, "uiPanel1Container");
            this.uiPanel1Container.Name = "uiPanel1Container";
            // 
            // grpCumulus
            // 
            this.grpCumulus.BackColor = System.Drawing.Color.Transparent;
            this.grpCumulus.Controls.Add(this.chkGroupInteger);
            this.grpCumulus.Controls.Add(this.radCulmDay);
            this.grpCumulus.Controls.Add(this.radCulmMonth);
            this.grpCumulus.Controls.Add(this.radCulmYear);
            this.grpCumulus.Controls.Add(this.chkCumulusYValues);
            resources.ApplyResources(this.grpCumulus, "grpCumulus");
            this.grpCumulus.Name = "grpCumulus";
            this.grpCumulus.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // chkGroupInteger
            // 
            resources.ApplyResources(this.chkGroupInteger, "chkGroupInteger");
            this.chkGroupInteger.Checked = true;
            this.chkGroupInteger.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGroupInteger.Name = "chkGroupInteger";
            this.chkGroupInteger.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // radCulmDay
            // 
            resources.ApplyResources(this.radCulmDay, "radCulmDay");
            this.radCulmDay.Name = "radCulmDay";
            this.radCulmDay.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // radCulmMonth
            // 
            resources.ApplyResources(this.radCulmMonth, "radCulmMonth");
            this.radCulmMonth.Checked = true;
            this.radCulmMonth.Name = "radCulmMonth";
            this.radCulmMonth.TabStop = true;
            this.radCulmMonth.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // radCulmYear
            // 
            resources.ApplyResources(this.radCulmYear, "radCulmYear");
            this.radCulmYear.Name = "radCulmYear";
            this.radCulmYear.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // chkCumulusYValues
            // 
            resources.ApplyResources(this.chkCumulusYValues, "chkCumulusYValues");
            this.chkCumulusYValues.Name = "chkCumulusYValues";
            this.chkCumulusYValues.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkCumulusYValues.CheckedChanged += new System.EventHandler(this.chkCumulusYValues_CheckedChanged);
            // 
            // grpRange
            // 
            this.grpRange.BackColor = System.Drawing.Color.Transparent;
            this.grpRange.Controls.Add(this.txtXMax);
            this.grpRange.Controls.Add(this.txtXMin);
            this.grpRange.Controls.Add(this.chkRangeAll);
            this.grpRange.Controls.Add(this.lblXMax);
            this.grpRange.Controls.Add(this.lblXMin);
            resources.ApplyResources(this.grpRange, "grpRange");
            this.grpRange.Name = "grpRange";
            this.grpRange.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // txtXMax
            // 
            resources.ApplyResources(this.txtXMax, "txtXMax");
            this.txtXMax.Name = "txtXMax";
            this.txtXMax.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // txtXMin
            // 
            resources.ApplyResources(this.txtXMin, "txtXMin");
            this.txtXMin.Name = "txtXMin";
            this.txtXMin.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // chkRangeAll
            // 
            resources.ApplyResources(this.chkRangeAll, "chkRangeAll");
            this.chkRangeAll.Checked = true;
            this.chkRangeAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRangeAll.Name = "chkRangeAll";
            this.chkRangeAll.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkRangeAll.CheckedChanged += new System.EventHandler(this.chkRangeAll_CheckedChanged);
            // 
            // lblXMax
            // 
            resources.ApplyResources(this.lblXMax, "lblXMax");
            this.lblXMax.Name = "lblXMax";
            // 
            // lblXMin
            // 
            resources.ApplyResources(this.lblXMin, "lblXMin");
            this.lblXMin.Name = "lblXMin";
            // 
            // grpDates
            // 
            this.grpDates.BackColor = System.Drawing.Color.Transparent;
            this.grpDates.Controls.Add(this.cboDateFormats);
            this.grpDates.Controls.Add(this.chkDateFormatAuto);
            resources.ApplyResources(this.grpDates, "grpDates");
            this.grpDates.Name = "grpDates";
            this.grpDates.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // cboDateFormats
            // 
            this.cboDateFormats.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            resources.ApplyResources(this.cboDateFormats, "cboDateFormats");
            this.cboDateFormats.Name = "cboDateFormats";
            this.cboDateFormats.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // chkDateFormatAuto
            // 
            resources.ApplyResources(this.chkDateFormatAuto, "chkDateFormatAuto");
            this.chkDateFormatAuto.Checked = true;
            this.chkDateFormatAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDateFormatAuto.Name = "chkDateFormatAuto";
            this.chkDateFormatAuto.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkDateFormatAuto.CheckedChanged += new System.EventHandler(this.chkDateFormatAuto_CheckedChanged);
            // 
            // grpNumbers
            // 
            this.grpNumbers.BackColor = System.Drawing.Color.Transparent;
            this.grpNumbers.Controls.Add(this.cboNumberFormat);
            this.grpNumbers.Controls.Add(this.chkNumberFormatAuto);
            resources.ApplyResources(this.grpNumbers, "grpNumbers");
            this.grpNumbers.Name = "grpNumbers";
            this.grpNumbers.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // cboNumberFormat
            // 
            this.cboNumberFormat.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            resources.ApplyResources(this.cboNumberFormat, "cboNumberFormat");
            this.cboNumberFormat.Name = "cboNumberFormat";
            this.cboNumberFormat.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // chkNumberFormatAuto
            // 
            resources.ApplyResources(this.chkNumberFormatAuto, "chkNumberFormatAuto");
            this.chkNumberFormatAuto.Checked = true;
            this.chkNumberFormatAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNumberFormatAuto.Name = "chkNumberFormatAuto";
            this.chkNumberFormatAuto.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkNumberFormatAuto.CheckedChanged += new System.EventHandler(this.chkNumberFormatAuto_CheckedChanged);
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
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // frmImportOptions
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.uiPanel0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportOptions";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmImportOptions_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
            this.uiPanel0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).EndInit();
            this.uiPanel1.ResumeLayout(false);
            this.uiPanel1Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpCumulus)).EndInit();
            this.grpCumulus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpRange)).EndInit();
            this.grpRange.ResumeLayout(false);
            this.grpRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDates)).EndInit();
            this.grpDates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpNumbers)).EndInit();
            this.grpNumbers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).EndInit();
            this.uiPanel2.ResumeLayout(false);
            this.uiPanel2Container.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
