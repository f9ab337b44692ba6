/*
 * Collects the settings for adding value points: an X range, a point count and a data source. The
 * caller sets XAxisDataType, then XMin, XMax and the sources through AddDataSource, and shows the
 * form. On OK, IsValid checks the range text for the current axis type, and only a passing check
 * sets bOK and closes. The caller should read XMin, XMax, txtNumPoints and SelectedDatasourceGUID
 * only when bOK is true; Cancel closes through its DialogResult and leaves bOK false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VALSANO.UniversalDB;


namespace InterReg
{
	/// <summary>
	/// Summary description for frmAddValuePoints.
	/// </summary>
	public class frmAddValuePoints : KS.VisualStyles.VistaWindow
	{
		/// <summary>
		/// Stays false unless cmdOK_Click passes validation, so any other way of closing reads as
		/// cancelled.
		/// </summary>
		public bool bOK = false;
		/// <summary>
		/// Controls how the X boxes are parsed and formatted, so set it before assigning XMin or
		/// XMax.
		/// </summary>
		public AxisDataTypes XAxisDataType = AxisDataTypes.axNumeric;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox3;
		private Janus.Windows.EditControls.UIComboBox cboDataSource;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
		public System.Windows.Forms.Label lblPointNumber;
		/// <summary>
		/// Point count for the caller to read; the control limits it to 2 through 100000 and starts
		/// at 100.
		/// </summary>
		internal Janus.Windows.GridEX.EditControls.IntegerUpDown txtNumPoints;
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

		public frmAddValuePoints()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The getter parses the text as a number, or as a date converted to a double by
		/// clsDoubleConvert. Text that does not parse throws, so read it only after IsValid has
		/// passed. On a date axis the setter writes the general date/time pattern G.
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


		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			if (!IsValid())
				return;

			this.bOK = true;
			this.Close();
		}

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
				// The range must be strictly increasing: a min of 5 with a max of 5 is rejected,
				// and focus goes to the max box.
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
			return true;
		}
		public void AddDataSource(string Description, string GUID)
		{
			this.cboDataSource.Items.Add (Description,GUID);
		}
		public string SelectedDatasourceGUID
		{
			get
			{
				// With no selection this returns an empty string without touching SelectedValue.
				if (this.cboDataSource.SelectedIndex<0)
					return "";
				return this.cboDataSource.SelectedValue.ToString();
			}
			set
			{
				// Any exception from selecting the value is swallowed, so an unknown GUID does not
				// stop the caller.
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
		/// Does nothing on an empty list; otherwise it selects the most recently added source.
		/// </summary>
		public void SelectLastDataSource()
		{
			if (this.cboDataSource.Items.Count>0)
				this.cboDataSource.SelectedIndex = this.cboDataSource.Items.Count-1;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddValuePoints));
			this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
			this.cboDataSource = new Janus.Windows.EditControls.UIComboBox();
			this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
			this.lblPointNumber = new System.Windows.Forms.Label();
			this.txtNumPoints = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.txtXMax = new Janus.Windows.GridEX.EditControls.EditBox();
			this.txtXMin = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).BeginInit();
			this.uiGroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
			this.uiGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiGroupBox3
			// 
			this.uiGroupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.cboDataSource});
			resources.ApplyResources(this.uiGroupBox3, "uiGroupBox3");
			this.uiGroupBox3.Name = "uiGroupBox3";
			this.uiGroupBox3.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// cboDataSource
			// 
			this.cboDataSource.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboDataSource, "cboDataSource");
			this.cboDataSource.Name = "cboDataSource";
			this.cboDataSource.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			// 
			// uiGroupBox2
			// 
			this.uiGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.lblPointNumber,
																					  this.txtNumPoints});
			resources.ApplyResources(this.uiGroupBox2, "uiGroupBox2");
			this.uiGroupBox2.Name = "uiGroupBox2";
			this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// lblPointNumber
			// 
			resources.ApplyResources(this.lblPointNumber, "lblPointNumber");
			this.lblPointNumber.Name = "lblPointNumber";
			// 
			// txtNumPoints
			// 
			resources.ApplyResources(this.txtNumPoints, "txtNumPoints");
			this.txtNumPoints.Maximum = 100000;
			this.txtNumPoints.Minimum = 2;
			this.txtNumPoints.Name = "txtNumPoints";
			this.txtNumPoints.Value = 100;
			this.txtNumPoints.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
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
			// frmAddValuePoints
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.uiGroupBox3,
																		  this.uiGroupBox2,
																		  this.uiGroupBox1,
																		  this.cmdCancel,
																		  this.cmdOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddValuePoints";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).EndInit();
			this.uiGroupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
			this.uiGroupBox2.ResumeLayout(false);
			this.uiGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.uiGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
