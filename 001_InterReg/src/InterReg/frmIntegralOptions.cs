/*
 * Modal dialog that collects the settings for an integral: an X range, one or two data sources, a
 * step size and a draw colour. The caller fills the X range combo boxes with points through
 * AddPOI, adds the sources through AddDataSource, shows the form, and then reads bOK and the
 * public properties. XAxisDataType decides whether X values are formatted and parsed as plain
 * numbers or as dates, so set it before adding points or setting XMin/XMax. OK runs IsValid, which
 * keeps the form open on the first failing check. Cancel steps Program.ColorCycler back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using KS.Common;
namespace InterReg
{
	public class frmIntegralOptions : KS.VisualStyles.VistaWindow
	{
		/// <summary>
		/// Set true only by cmdOK_Click after IsValid passes, so it stays false after Cancel or any
		/// other close.
		/// </summary>
		public bool bOK;
		public AxisDataTypes XAxisDataType;
		/// <summary>
		/// Guards the Activated handler so cboDataSource2 is reset to its first item only on the
		/// first activation.
		/// </summary>
		public bool bActivated;

		private System.ComponentModel.IContainer components;
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanel0;
		private Janus.Windows.UI.Dock.UIPanel uiPanel1;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel1Container;
		private ucDrawOptions ucDrawOptions1;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
		private Janus.Windows.EditControls.UIComboBox cboDataSource2;
		private System.Windows.Forms.Label lblGraph2;
		private Janus.Windows.EditControls.UIComboBox cboDataSource;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.UI.Dock.UIPanel uiPanel2;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel2Container;
		private Janus.Windows.EditControls.UIButton cmdHelp;
		private Janus.Windows.EditControls.UIButton cmdCancel;
		private Janus.Windows.EditControls.UIButton cmdOK;
		internal Janus.Windows.EditControls.UIRadioButton radIntegral2Curves;
		internal Janus.Windows.EditControls.UIRadioButton radIntegralX;
		private Janus.Windows.EditControls.UIGroupBox grpStepSize;
		private Janus.Windows.EditControls.UIComboBox cboStepSize;
		internal Janus.Windows.EditControls.UIComboBox cboXMax;
		internal Janus.Windows.EditControls.UIComboBox cboXMin;
		private System.Windows.Forms.Label lblPointInfo;


		public frmIntegralOptions()
		{
			InitializeComponent();
			// Runs after InitializeComponent so the second-source controls follow radIntegralX's
			// designer default (checked), which leaves them disabled.
			this.EnableControls();
			cboStepSize.Items.Clear();
			// Item values 0 to 3 must match the integer values of StepSizes, because the StepSize
			// property casts SelectedValue to and from that enum.
			cboStepSize.Items.Add("1", 0);
			cboStepSize.Items.Add(Properties.Resources.INT01,1);
			cboStepSize.Items.Add(Properties.Resources.INT02,2);
			cboStepSize.Items.Add(Properties.Resources.INT03,3);
			cboStepSize.SelectedIndex = 0;
			// Both X boxes share these handlers, so lblPointInfo always describes the box most
			// recently changed or focused.
			cboXMin.SelectedValueChanged += new EventHandler(cboX_SelectedValueChanged);
			cboXMax.SelectedValueChanged += new EventHandler(cboX_SelectedValueChanged);
			cboXMin.GotFocus += new EventHandler(cboX_GotFocus);
			cboXMax.GotFocus += new EventHandler(cboX_GotFocus);
		}

		private void cboX_SelectedValueChanged(object sender, EventArgs e)
		{
			Janus.Windows.EditControls.UIComboBox box = sender as Janus.Windows.EditControls.UIComboBox;
			// A typed value has no selected item, so SelectedValue is null and the label is
			// cleared.
			this.lblPointInfo.Text = ListItemDescription(box.SelectedValue);
		}
		private void cboX_GotFocus(object sender, EventArgs e)
		{
			Janus.Windows.EditControls.UIComboBox box = sender as Janus.Windows.EditControls.UIComboBox;
			this.lblPointInfo.Text = ListItemDescription(box.SelectedValue); 
		}


		public StepSizes StepSize
		{
			get{return (StepSizes)cboStepSize.SelectedValue;}
			set{cboStepSize.SelectedValue = (int)value;}
		}

		public bool StepSizeEnabled
		{
			get{return this.grpStepSize.Enabled;}
			set{this.grpStepSize.Enabled = value;}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown (e);
			// Fixes the button panel's width by setting its minimum and maximum to the width it
			// had when shown.
			if (!this.DesignMode)
			{
				this.uiPanel2.AllowResize = Janus.Windows.UI.InheritableBoolean.True;
				this.uiPanel2.MinimumSize = new Size(this.uiPanel2.Width, -1);
				this.uiPanel2.MaximumSize = new Size(this.uiPanel2.Width, -1);
			}
		}

		private void frmIntegralOptions_Activated(object sender, EventArgs e)
		{
			if(!this.bActivated)
			{
				this.bActivated = true;
				this.cboDataSource2.SelectedIndex = 0;
			}
		}

		

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// IsValid has already shown the error and focused the offending field, so the dialog
			// simply stays open.
			if(!IsValid()) 
				return;

			this.bOK = true;
			this.Close();
		}

		private double XMinDoubleValue
		{
			get
			{
				// XMin returns a GraphPoint only on a numeric axis when a listed point is
				// selected; every other path yields a double.
				if (this.XMin is GraphPoint) return ((GraphPoint)this.XMin).X.DoubleValue;
				else return this.XMin.SafeDouble();
			}
		}
		private double XMaxDoubleValue
		{
			get
			{
				if (this.XMax is GraphPoint) return ((GraphPoint)this.XMax).X.DoubleValue;
				else return this.XMax.SafeDouble();
			}
		}

		public object XMin
		{
			get
			{
				// On a numeric axis the result is the stored item value (a GraphPoint or a double,
				// depending on which AddPOI overload added it) or the typed text as a double. On a
				// date axis it is always a double.
				if(this.XAxisDataType==AxisDataTypes.axNumeric)
				{
					if(this.cboXMin.SelectedValue!=null)return this.cboXMin.SelectedValue;
					else return this.cboXMin.Text.SafeDouble();
				}
				else 
				{
					if (this.cboXMin.SelectedValue!=null) return this.ListItem2Double(this.cboXMin.SelectedValue);
					else return clsDoubleConvert.Date2Double(Convert.ToDateTime(this.cboXMin.Text));
				}
			}
			set
			{
				if(value==null)
				{
					this.cboXMin.Text = "";
					return;
				}
				//Double
				if(this.XAxisDataType==AxisDataTypes.axNumeric) 
				{
					// A GraphPoint's X is formatted with twice Program.RoundResultsDigits,
					// matching the item text AddPOI creates.
					if(value is GraphPoint) this.cboXMin.Text = ((GraphPoint)value).X.ToString(Program.RoundResultsDigits *2);
					else this.cboXMin.Text = value.ToString();
				}
				else 
				{
					// On a date axis the value is read as a date-encoded double and shown in the
					// general "G" date/time format.
					if(value is GraphPoint) this.cboXMin.Text = clsDoubleConvert.Double2Date(((GraphPoint)value).X.DoubleValue).ToString("G");
					else this.cboXMin.Text = clsDoubleConvert.Double2Date(value.SafeDouble()).ToString("G");
				}
			}
		}

		/// <summary>
		/// Mirrors XMin exactly, but reads and writes cboXMax.
		/// </summary>
		public object XMax
		{
			get
			{
				if(this.XAxisDataType==AxisDataTypes.axNumeric)
				{
					if(this.cboXMax.SelectedValue!=null) return this.cboXMax.SelectedValue;
					else return this.cboXMax.Text.SafeDouble();
				}
				else 
				{
					if (this.cboXMax.SelectedValue!=null) return this.ListItem2Double(this.cboXMax.SelectedValue);
					else return clsDoubleConvert.Date2Double(Convert.ToDateTime(this.cboXMax.Text));
				}
			}
			set
			{
				if(value==null)
				{
					this.cboXMax.Text = "";
					return;
				}
				//Double
				if(this.XAxisDataType==AxisDataTypes.axNumeric) 
				{
					if(value is GraphPoint) this.cboXMax.Text = ((GraphPoint)value).X.ToString(Program.RoundResultsDigits *2);
					else this.cboXMax.Text = value.ToString();
				}
				else 
				{
					if(value is GraphPoint) this.cboXMax.Text = clsDoubleConvert.Double2Date(((GraphPoint)value).X.DoubleValue).ToString("G");
					else this.cboXMax.Text = clsDoubleConvert.Double2Date(value.SafeDouble()).ToString("G");
				}
			}
		}


		private double ListItem2Double(object value)
		{
			if(value is GraphPoint) return ((GraphPoint)value).X.DoubleValue;
			else return value.SafeDouble();
		}

		/// <summary>
		/// A point whose Key parses as a GUID gets an empty description, so only keys that are not
		/// GUIDs appear in lblPointInfo.
		/// </summary>
		private string ListItemDescription(object value)
		{
			if(value is GraphPoint) 
			{
				Guid guid = new Guid();
				if(Guid.TryParse(((GraphPoint)value).Key,out guid))return "";
				else return ((GraphPoint)value).Key;
			}
			else return "";
		}

		public void AddPOI(GraphPoint poix)
		{
			int i = 0;
			// Linear scan for the first item whose X is not less than the new point. The insert
			// keeps an ascending list ascending, and an equal X goes before the existing one.
			// Example: items 1, 3, 5 and a new X of 3 stop the scan at i = 1. Only cboXMin is
			// scanned, so both boxes must always receive the same items in the same order.
			for(;i<this.cboXMin.Items.Count && poix.X.DoubleValue>this.ListItem2Double(this.cboXMin.Items[i].Value);i++){}
			switch(this.XAxisDataType)
			{
				case AxisDataTypes.axNumeric:
					this.cboXMin.Items.Insert(i, new Janus.Windows.EditControls.UIComboBoxItem(poix.X.ToString(Program.RoundResultsDigits *2),poix));
					this.cboXMax.Items.Insert(i, new Janus.Windows.EditControls.UIComboBoxItem(poix.X.ToString(Program.RoundResultsDigits *2),poix));
					break;
				default:
					this.cboXMin.Items.Insert(i, new Janus.Windows.EditControls.UIComboBoxItem(clsDoubleConvert.Double2Date(poix.X).ToString("G"),poix));
					this.cboXMax.Items.Insert(i, new Janus.Windows.EditControls.UIComboBoxItem(clsDoubleConvert.Double2Date(poix.X).ToString("G"),poix));
					break;
			}
		}
		/// <summary>
		/// Stores the raw double as the item value, and on a numeric axis shows it with plain
		/// ToString and no rounding.
		/// </summary>
		public void AddPOI(double poix)
		{
			int i = 0;
			for(;i<this.cboXMin.Items.Count && poix>ListItem2Double(this.cboXMin.Items[i].Value);i++){}
			switch(this.XAxisDataType)
			{
				case AxisDataTypes.axNumeric:
					this.cboXMin.Items.Insert(i, new Janus.Windows.EditControls.UIComboBoxItem(poix.ToString(),poix));
					this.cboXMax.Items.Insert(i, new Janus.Windows.EditControls.UIComboBoxItem(poix.ToString(),poix));
					break;
				default:
					this.cboXMin.Items.Insert(i, new Janus.Windows.EditControls.UIComboBoxItem(clsDoubleConvert.Double2Date(poix).ToString("G"),poix));
					this.cboXMax.Items.Insert(i, new Janus.Windows.EditControls.UIComboBoxItem(clsDoubleConvert.Double2Date(poix).ToString("G"),poix));
					break;
			}
		}

		/// <summary>
		/// Checks run in this order: min format, max format, min below max, then distinct sources.
		/// The first failure shows a message, focuses a field and returns false.
		/// </summary>
		private bool IsValid()
		{
			switch(this.XAxisDataType)
			{
				case AxisDataTypes.axNumeric:
					if(!this.cboXMin.Text.IsNumeric())
					{
						Program.ErrMsgBox(Properties.Resources.Valid01);
						this.cboXMin.Focus();
						return false;
					}
					if(!this.cboXMax.Text.IsNumeric())
					{
						Program.ErrMsgBox(Properties.Resources.Valid02);
						this.cboXMax.Focus();
						return false;
					}
					break;
				default:
					if(!this.cboXMin.Text.IsDate())
					{
						Program.ErrMsgBox(Properties.Resources.Valid01);
						this.cboXMin.Focus();
						return false;
					}
					if(!this.cboXMax.Text.IsDate())
					{
						Program.ErrMsgBox(Properties.Resources.Valid02);
						this.cboXMax.Focus();
						return false;
					}
					break;
			}
			// Strict comparison, so an empty range fails; for example min 2 and max 2 is rejected.
			if (this.XMinDoubleValue >= this.XMaxDoubleValue)
			{
				Program.ErrMsgBox(Properties.Resources.Valid03);
				this.cboXMax.Focus();
				return false;
			}
			//Data sources uniquness
			if(this.radIntegral2Curves.Checked && this.cboDataSource.SelectedValue == this.cboDataSource2.SelectedValue)
			{
				Program.ErrMsgBox(Properties.Resources.Valid04);
				this.cboDataSource2.Focus();
				return false;
			}
			return true;
		}

		

		/// <summary>
		/// Each source is added to both boxes with its GUID as the value, so the two lists stay
		/// index-aligned.
		/// </summary>
		public void AddDataSource(string Description, string GUID)
		{
			this.cboDataSource.Items.Add(Description, GUID);
			this.cboDataSource2.Items.Add(Description, GUID);
		}

		

		public string SelectedDatasourceGUID
		{
			// An empty string means no source is selected.
			get{if(this.cboDataSource.SelectedIndex<0) return ""; 
					else return this.cboDataSource.SelectedValue.ToString();}
			// Any exception raised while assigning the selection is swallowed.
			set{try 
				{
					this.cboDataSource.SelectedValue = value;
 				}
				catch{}}
		}
		public string SelectedDatasource2GUID
		{
			get{if(this.cboDataSource2.SelectedIndex<0) return ""; 
					else return this.cboDataSource2.SelectedValue.ToString();}
			set{try 
				{
					this.cboDataSource2.SelectedValue = value;
				}
				catch{}}
		}

		/// <summary>
		/// Does nothing when no sources have been added.
		/// </summary>
		public void SelectLastDataSource()
		{
			if(this.cboDataSource.Items.Count>0)
				this.cboDataSource.SelectedIndex = this.cboDataSource.Items.Count-1;
		}

		public System.Drawing.Color GraphColor
		{
			get{return this.ucDrawOptions1.cbDrawColor.SelectedColor;}
			// Any exception raised while assigning the colour is swallowed.
			set{try{this.ucDrawOptions1.cbDrawColor.SelectedColor = value;}catch{}}
		}

		

		/// <summary>
		/// Only radIntegralX is wired to this handler; with two radio buttons, checking
		/// radIntegral2Curves also raises this event.
		/// </summary>
		private void radIntegralX_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableControls();
		}

		private void EnableControls()
		{
			// The second source label and combo box are usable only in two-curve mode.
			this.lblGraph2.Enabled = this.radIntegral2Curves.Checked;
			this.cboDataSource2.Enabled = this.radIntegral2Curves.Checked;
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			// The button's DialogResult closes the form; this handler only moves the shared colour
			// cycler back one step, and bOK stays false.
			Program.ColorCycler.StepBack();
		}

		private void cmdHelp_Click(object sender, EventArgs e)
		{
			modHelp.ShowHelp(modHelp.HelpKeys.CTX_IntegralOptions);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout. Besides the controls, it wires the radio, button and
		/// Activated handlers and sets cmdOK and cmdCancel as the Enter and Esc buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIntegralOptions));
			this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanelGroup();
			this.uiPanel1 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel1Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.grpStepSize = new Janus.Windows.EditControls.UIGroupBox();
			this.cboStepSize = new Janus.Windows.EditControls.UIComboBox();
			this.ucDrawOptions1 = new ucDrawOptions();
			this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
			this.cboDataSource2 = new Janus.Windows.EditControls.UIComboBox();
			this.radIntegral2Curves = new Janus.Windows.EditControls.UIRadioButton();
			this.radIntegralX = new Janus.Windows.EditControls.UIRadioButton();
			this.lblGraph2 = new System.Windows.Forms.Label();
			this.cboDataSource = new Janus.Windows.EditControls.UIComboBox();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.cboXMax = new Janus.Windows.EditControls.UIComboBox();
			this.cboXMin = new Janus.Windows.EditControls.UIComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.uiPanel2 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel2Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.cmdHelp = new Janus.Windows.EditControls.UIButton();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.lblPointInfo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
			this.uiPanel0.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).BeginInit();
			this.uiPanel1.SuspendLayout();
			this.uiPanel1Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpStepSize)).BeginInit();
			this.grpStepSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
			this.uiGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).BeginInit();
			this.uiPanel2.SuspendLayout();
			this.uiPanel2Container.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiPanelManager1
			// 
			this.uiPanelManager1.ContainerControl = this;
			this.uiPanelManager1.DefaultPanelSettings.CaptionVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionVisible")));
			this.uiPanelManager1.DefaultPanelSettings.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.ContainerPanel;
			this.uiPanel0.Id = new System.Guid("bd4fe5a5-8ad8-405c-8ecc-3e5e54c1a0ef");
			this.uiPanel0.StaticGroup = true;
			this.uiPanel1.Id = new System.Guid("20bf7c70-200e-491e-835b-9f72d3445865");
			this.uiPanel0.Panels.Add(this.uiPanel1);
			this.uiPanel2.Id = new System.Guid("003fa863-054a-4ef7-b6b5-d7a66d94e250");
			this.uiPanel0.Panels.Add(this.uiPanel2);
			this.uiPanelManager1.Panels.Add(this.uiPanel0);
			// 
			// Design Time Panel Info
			// 
			this.uiPanelManager1.BeginPanelInfo();
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("bd4fe5a5-8ad8-405c-8ecc-3e5e54c1a0ef"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, Janus.Windows.UI.Dock.PanelDockStyle.Fill, true, new System.Drawing.Size(481, 443), true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("20bf7c70-200e-491e-835b-9f72d3445865"), new System.Guid("bd4fe5a5-8ad8-405c-8ecc-3e5e54c1a0ef"), 367, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("003fa863-054a-4ef7-b6b5-d7a66d94e250"), new System.Guid("bd4fe5a5-8ad8-405c-8ecc-3e5e54c1a0ef"), 110, true);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("bd4fe5a5-8ad8-405c-8ecc-3e5e54c1a0ef"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("20bf7c70-200e-491e-835b-9f72d3445865"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("003fa863-054a-4ef7-b6b5-d7a66d94e250"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.EndPanelInfo();
			// 
			// uiPanel0
			// 
			this.uiPanel0.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles;
			resources.ApplyResources(this.uiPanel0, "uiPanel0");
			this.uiPanel0.Name = "uiPanel0";
			// 
			// uiPanel1
			// 
			this.uiPanel1.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.Dialog;
			this.uiPanel1.InnerContainer = this.uiPanel1Container;
			resources.ApplyResources(this.uiPanel1, "uiPanel1");
			this.uiPanel1.Name = "uiPanel1";
			// 
			// uiPanel1Container
			// 
			this.uiPanel1Container.Controls.Add(this.grpStepSize);
			this.uiPanel1Container.Controls.Add(this.ucDrawOptions1);
			this.uiPanel1Container.Controls.Add(this.uiGroupBox2);
			this.uiPanel1Container.Controls.Add(this.cboDataSource);
			this.uiPanel1Container.Controls.Add(this.uiGroupBox1);
			this.uiPanel1Container.Controls.Add(this.label1);
			resources.ApplyResources(this.uiPanel1Container, "uiPanel1Container");
			this.uiPanel1Container.Name = "uiPanel1Container";
			// 
			// grpStepSize
			// 
			this.grpStepSize.BackColor = System.Drawing.Color.Transparent;
			this.grpStepSize.Controls.Add(this.cboStepSize);
			resources.ApplyResources(this.grpStepSize, "grpStepSize");
			this.grpStepSize.Name = "grpStepSize";
			this.grpStepSize.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// cboStepSize
			// 
			this.cboStepSize.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboStepSize, "cboStepSize");
			this.cboStepSize.Name = "cboStepSize";
			this.cboStepSize.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			// 
			// ucDrawOptions1
			// 
			this.ucDrawOptions1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.ucDrawOptions1, "ucDrawOptions1");
			this.ucDrawOptions1.Name = "ucDrawOptions1";
			// 
			// uiGroupBox2
			// 
			this.uiGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox2.Controls.Add(this.cboDataSource2);
			this.uiGroupBox2.Controls.Add(this.radIntegral2Curves);
			this.uiGroupBox2.Controls.Add(this.radIntegralX);
			this.uiGroupBox2.Controls.Add(this.lblGraph2);
			resources.ApplyResources(this.uiGroupBox2, "uiGroupBox2");
			this.uiGroupBox2.Name = "uiGroupBox2";
			this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// cboDataSource2
			// 
			this.cboDataSource2.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboDataSource2, "cboDataSource2");
			this.cboDataSource2.Name = "cboDataSource2";
			this.cboDataSource2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			// 
			// radIntegral2Curves
			// 
			resources.ApplyResources(this.radIntegral2Curves, "radIntegral2Curves");
			this.radIntegral2Curves.Name = "radIntegral2Curves";
			// 
			// radIntegralX
			// 
			resources.ApplyResources(this.radIntegralX, "radIntegralX");
			this.radIntegralX.Checked = true;
			this.radIntegralX.Name = "radIntegralX";
			this.radIntegralX.TabStop = true;
			this.radIntegralX.CheckedChanged += new System.EventHandler(this.radIntegralX_CheckedChanged);
			// 
			// lblGraph2
			// 
			resources.ApplyResources(this.lblGraph2, "lblGraph2");
			this.lblGraph2.Name = "lblGraph2";
			// 
			// cboDataSource
			// 
			this.cboDataSource.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboDataSource, "cboDataSource");
			this.cboDataSource.Name = "cboDataSource";
			this.cboDataSource.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox1.Controls.Add(this.lblPointInfo);
			this.uiGroupBox1.Controls.Add(this.cboXMax);
			this.uiGroupBox1.Controls.Add(this.cboXMin);
			this.uiGroupBox1.Controls.Add(this.label2);
			this.uiGroupBox1.Controls.Add(this.label3);
			resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// cboXMax
			// 
			resources.ApplyResources(this.cboXMax, "cboXMax");
			this.cboXMax.Name = "cboXMax";
			this.cboXMax.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			// 
			// cboXMin
			// 
			resources.ApplyResources(this.cboXMin, "cboXMin");
			this.cboXMin.Name = "cboXMin";
			this.cboXMin.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// uiPanel2
			// 
			this.uiPanel2.AllowResize = Janus.Windows.UI.InheritableBoolean.False;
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
			this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			resources.ApplyResources(this.cmdOK, "cmdOK");
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// lblPointInfo
			// 
			this.lblPointInfo.AutoEllipsis = true;
			resources.ApplyResources(this.lblPointInfo, "lblPointInfo");
			this.lblPointInfo.ForeColor = System.Drawing.Color.Blue;
			this.lblPointInfo.Name = "lblPointInfo";
			// 
			// frmIntegralOptions
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.uiPanel0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmIntegralOptions";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.frmIntegralOptions_Activated);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
			this.uiPanel0.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).EndInit();
			this.uiPanel1.ResumeLayout(false);
			this.uiPanel1Container.ResumeLayout(false);
			this.uiPanel1Container.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpStepSize)).EndInit();
			this.grpStepSize.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
			this.uiGroupBox2.ResumeLayout(false);
			this.uiGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).EndInit();
			this.uiPanel2.ResumeLayout(false);
			this.uiPanel2Container.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
