/*
 * Collects an X range and two different data sources. The caller sets XAxisDataType and the range,
 * fills both lists at once through AddDataSource, and shows the form. On first activation the
 * first list selects its first entry and the second list its last. OK runs IsValid, which checks
 * the range as frmAddValuePoints does and also rejects equal selections in the two lists; only
 * then are bOK set and the form closed. XMin, XMax, SelectedDatasourceGUID and
 * SelectedDatasourceGUID2 should be read only when bOK is true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VALSANO.UniversalDB;



namespace InterReg
{
	/// <summary>
	/// Summary description for frmCrossings.
	/// </summary>
	public class frmCrossings : KS.VisualStyles.VistaWindow
	{
		/// <summary>
		/// Becomes true only after a valid OK; Cancel leaves it false.
		/// </summary>
		public bool bOK = false;
		public AxisDataTypes XAxisDataType = AxisDataTypes.axNumeric;
		/// <summary>
		/// Guards frmCrossings_Activated so its default picks run once, not every time the window
		/// regains focus.
		/// </summary>
		public bool bActivated = false;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox3;
		private Janus.Windows.EditControls.UIComboBox cboDataSource2;
		private Janus.Windows.EditControls.UIComboBox cboDataSource;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private Janus.Windows.GridEX.EditControls.EditBox txtXMax;
		private Janus.Windows.GridEX.EditControls.EditBox txtXMin;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		public Janus.Windows.EditControls.UIButton cmdCancel;
		public Janus.Windows.EditControls.UIButton cmdOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public frmCrossings()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Runs after the caller has filled the lists. Any selection made through the GUID
		/// properties before the first activation is replaced here.
		/// </summary>
		private void frmCrossings_Activated(object sender, System.EventArgs e)
		{
			if (!bActivated)
			{
				bActivated = true;
				if (this.cboDataSource.Items.Count>0)
					this.cboDataSource.SelectedIndex = 0;
				// Picking the last entry makes the two defaults differ whenever there are at least
				// two sources. With one source, both lists land on it, and IsValid reports the
				// clash.
				if (this.cboDataSource2.Items.Count>0)
					this.cboDataSource2.SelectedIndex = this.cboDataSource2.Items.Count-1;
			}
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			if (!IsValid())
				return;
			this.bOK = true;
			this.Close();
		}

		/// <summary>
		/// The getter parses the text as a number, or as a date converted to a double by
		/// clsDoubleConvert. Unparsable text throws, so read it after IsValid. On a date axis the
		/// setter writes pattern G.
		/// </summary>
		public double XMin
		{
			get
			{
				if (XAxisDataType==AxisDataTypes.axNumeric)
					return Convert.ToDouble(this.txtXMin.Text);
				else
					return clsDoubleConvert.Date2Double(Convert.ToDateTime(this.txtXMin.Text));
			}
			set
			{
				
				if (XAxisDataType==AxisDataTypes.axNumeric)
					this.txtXMin.Text = value.ToString();
				else
					this.txtXMin.Text = clsDoubleConvert.Double2Date(value).ToString("G");
			}

		}

		public double XMax
		{
			get
			{
				if (XAxisDataType==AxisDataTypes.axNumeric)
					return Convert.ToDouble(this.txtXMax.Text);
				else
					return clsDoubleConvert.Date2Double(Convert.ToDateTime(this.txtXMax.Text));
			}
			set
			{
				if (XAxisDataType==AxisDataTypes.axNumeric)
					this.txtXMax.Text = value.ToString();
				else
					this.txtXMax.Text = clsDoubleConvert.Double2Date(value).ToString("G");
			}
		}



		/// <summary>
		/// Each check stops at the first failure, shows its message, moves focus to the offending
		/// control and returns false.
		/// </summary>
		private bool IsValid()
		{
			
			if (XAxisDataType==AxisDataTypes.axNumeric)
			{
				if (!KS.Common.Strings.IsNumeric(this.txtXMin.Text))
				{
					Program.ErrMsgBox (Properties.Resources.Valid01);
					this.txtXMin.Focus();
					return false;
				}
				if (!KS.Common.Strings.IsNumeric(this.txtXMax.Text))
				{
					Program.ErrMsgBox(Properties.Resources.Valid02);
					this.txtXMax.Focus();
					return false;
				}
				if (Convert.ToDouble(this.txtXMin.Text)>=Convert.ToDouble(this.txtXMax.Text))
				{
					Program.ErrMsgBox(Properties.Resources.Valid03);
					this.txtXMax.Focus();
					return false;
				}
			}
			else
			{
				if (!KS.Common.Strings.IsDate(this.txtXMin.Text))
				{
					Program.ErrMsgBox(Properties.Resources.Valid01);
					this.txtXMin.Focus();
					return false;
				}
				if (!KS.Common.Strings.IsDate(this.txtXMax.Text))
				{
					Program.ErrMsgBox(Properties.Resources.Valid02);
					this.txtXMax.Focus();
					return false;
				}
				if (Convert.ToDateTime(this.txtXMin.Text)>=Convert.ToDateTime(this.txtXMax.Text))
				{
					Program.ErrMsgBox(Properties.Resources.Valid03);
					this.txtXMax.Focus();
					return false;
				}
			}
			// Runs after the range checks, so a bad range is reported before a repeated source.
			// When the two selected values compare equal, focus goes to the second list.
			if (this.cboDataSource.SelectedValue==this.cboDataSource2.SelectedValue)
			{
				Program.ErrMsgBox(Properties.Resources.Valid04);
				this.cboDataSource2.Focus();
				return false;
			}
			return true;
		}
		/// <summary>
		/// Adds each source to both lists in the same order, so a given index names the same source
		/// in either list.
		/// </summary>
		public void AddDataSource(string Description, string GUID)
		{
			this.cboDataSource.Items.Add (Description,GUID);
			this.cboDataSource2.Items.Add(Description,GUID);
		}
		/// <summary>
		/// Returns an empty string when nothing is selected. The setter swallows any exception from
		/// selecting the value.
		/// </summary>
		public string SelectedDatasourceGUID
		{
			get
			{
				if (this.cboDataSource.SelectedIndex<0)
					return "";
				return this.cboDataSource.SelectedValue.ToString();
			}
			set
			{
				try
				{
					this.cboDataSource.SelectedValue=value;
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Same rules as SelectedDatasourceGUID, applied to the second list.
		/// </summary>
		public string SelectedDatasourceGUID2
		{
			get
			{
				if (this.cboDataSource2.SelectedIndex<0)
					return "";
				return this.cboDataSource2.SelectedValue.ToString();
			}
			set
			{
				try
				{
					this.cboDataSource2.SelectedValue=value;
				}
				catch
				{
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCrossings));
			this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
			this.cboDataSource2 = new Janus.Windows.EditControls.UIComboBox();
			this.cboDataSource = new Janus.Windows.EditControls.UIComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.txtXMax = new Janus.Windows.GridEX.EditControls.EditBox();
			this.txtXMin = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).BeginInit();
			this.uiGroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiGroupBox3
			// 
			this.uiGroupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.cboDataSource2,
																					  this.cboDataSource,
																					  this.label4,
																					  this.label3});
			resources.ApplyResources(this.uiGroupBox3, "uiGroupBox3");
			this.uiGroupBox3.Name = "uiGroupBox3";
			this.uiGroupBox3.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// cboDataSource2
			// 
			this.cboDataSource2.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboDataSource2, "cboDataSource2");
			this.cboDataSource2.Name = "cboDataSource2";
			this.cboDataSource2.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			// 
			// cboDataSource
			// 
			this.cboDataSource.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboDataSource, "cboDataSource");
			this.cboDataSource.Name = "cboDataSource";
			this.cboDataSource.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Name = "label3";
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.txtXMax,
																					  this.txtXMin,
																					  this.label2,
																					  this.label1});
			resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// txtXMax
			// 
			resources.ApplyResources(this.txtXMax, "txtXMax");
			this.txtXMax.Name = "txtXMax";
			this.txtXMax.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			// 
			// txtXMin
			// 
			resources.ApplyResources(this.txtXMin, "txtXMin");
			this.txtXMin.Name = "txtXMin";
			this.txtXMin.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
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
			// cmdCancel
			// 
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			// 
			// cmdOK
			// 
			resources.ApplyResources(this.cmdOK, "cmdOK");
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmCrossings
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.uiGroupBox3,
																		  this.uiGroupBox1,
																		  this.cmdCancel,
																		  this.cmdOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCrossings";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.frmCrossings_Activated);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).EndInit();
			this.uiGroupBox3.ResumeLayout(false);
			this.uiGroupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.uiGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
