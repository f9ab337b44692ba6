/*
 * Dialog that collects an X range and a data source. XMin and XMax convert between the text boxes
 * and doubles, either numerically or through clsDoubleConvert dates. XAxisDataType picks which, so
 * it must be set before they are used. The caller fills sources with AddDataSource, shows the
 * form, then reads bOK, XMin, XMax and SelectedDatasourceGUID. OK sets bOK only after IsValid
 * confirms both bounds parse and min is strictly below max.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.Dock;
using KS.VisualStyles;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using KS.Common;
using Janus.Windows.EditControls;
using System.Drawing;

namespace InterReg {
	/// <summary>
	/// Summary description for frmZeroCrossings.
	/// </summary>
	public class frmZeroCrossings : KS.VisualStyles.VistaWindow {

		#region Variables

		/// <summary>
		/// Set by OK once IsValid passes.
		/// </summary>
		public bool bOK;

		private System.ComponentModel.IContainer components;
		private UIGroupBox uiGroupBox3;
		private UIComboBox cboDataSource;
		private UIGroupBox uiGroupBox1;
		public UIButton cmdCancel;
		public UIButton cmdOK;
		private EditBox txtXMax;
		private EditBox txtXMin;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Any value other than axNumeric makes the bounds date/time.
		/// </summary>
		public AxisDataTypes XAxisDataType;

		#endregion

		#region Implementation

		public frmZeroCrossings() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		private void cmdOK_Click(object sender, EventArgs e) {
			if (!IsValid()) {
				return;
			}

			bOK = true;
			this.Close();
		}

		public double XMin {
			get {
				switch (XAxisDataType) {
					case AxisDataTypes.axNumeric:
						return Convert.ToDouble(txtXMin.Text);
					default:
						return clsDoubleConvert.Date2Double(Convert.ToDateTime(txtXMin.Text));
				}
			}
			set { 
				switch (XAxisDataType) {
					case AxisDataTypes.axNumeric:
						txtXMin.Text = value.ToString();
						break;
					default:
						txtXMin.Text = clsDoubleConvert.Double2Date(value).ToString("G");
						break;
				}
			}
		}

		/// <summary>
		/// Same conversions as XMin, applied to the upper bound.
		/// </summary>
		public double XMax {
			get {
				switch (XAxisDataType) {
					case AxisDataTypes.axNumeric:
						return Convert.ToDouble(txtXMax.Text);
					default:
						return clsDoubleConvert.Date2Double(Convert.ToDateTime(txtXMax.Text));
				}
			}
			set { 
				switch (XAxisDataType) {
					case AxisDataTypes.axNumeric:
						txtXMax.Text = value.ToString();
						break;
					default:
						txtXMax.Text = clsDoubleConvert.Double2Date(value).ToString("G");
						break;
				}
			}
		}

		/// <summary>
		/// Checks run in the order min, max, then ordering, stopping at the first failure with its
		/// own message and focus. Equal bounds fail: min 2 and max 2 trip the &gt;= test. In date
		/// mode the ordering compares DateTime values, not their double forms.
		/// </summary>
		private bool IsValid() {
			switch (XAxisDataType) {
				case AxisDataTypes.axNumeric:
					// X Min
					if (!Strings.IsNumeric(txtXMin.Text)) {
						Program.ErrMsgBox(Properties.Resources.Valid01);
						txtXMin.Focus();
						return false;
					}
					// X Max
					if (!Strings.IsNumeric(txtXMax.Text)) {
						Program.ErrMsgBox(Properties.Resources.Valid02);
						txtXMax.Focus();
						return false;
					}
					// X Max > X Min
					if (Convert.ToDouble(txtXMin.Text) >= Convert.ToDouble(txtXMax.Text)) {
						Program.ErrMsgBox(Properties.Resources.Valid03);
						txtXMax.Focus();
						return false;
					}
					break;
				default:
					// X Min
					if (!Strings.IsDate(txtXMin.Text)) {
						Program.ErrMsgBox(Properties.Resources.Valid01);
						txtXMin.Focus();
						return false;
					}
					// X Max
					if (!Strings.IsDate(txtXMax.Text)) {
						Program.ErrMsgBox(Properties.Resources.Valid02);
						txtXMax.Focus();
						return false;
					}
					// X Max > X Min
					if (Convert.ToDateTime(txtXMin.Text) >= Convert.ToDateTime(txtXMax.Text)) {
						Program.ErrMsgBox(Properties.Resources.Valid03);
						txtXMax.Focus();
						return false;
					}
					break;
			}		
			return true;
		}

		public void AddDataSource(string Description, string GUID) {
			this.cboDataSource.Items.Add(Description, GUID);
		}

		/// <summary>
		/// Returns an empty string when nothing is selected; the setter ignores any exception the
		/// combo raises.
		/// </summary>
		public string SelectedDatasourceGUID {
			get {
				if (cboDataSource.SelectedIndex < 0) {
					return "";
				} else {
					return cboDataSource.SelectedValue.ToString();
				}
			}
			set {
				try {
					cboDataSource.SelectedValue = value;
				} catch { }
			}
		}

		/// <summary>
		/// Selects the most recently added source; does nothing on an empty list.
		/// </summary>
		public void SelectLastDataSource() {
			if (cboDataSource.Items.Count > 0) {
				cboDataSource.SelectedIndex = cboDataSource.Items.Count - 1;
			}
		}

		#endregion


		#region Standard Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZeroCrossings));
			this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
			this.cboDataSource = new Janus.Windows.EditControls.UIComboBox();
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
			this.uiGroupBox3.Controls.Add(this.cboDataSource);
			resources.ApplyResources(this.uiGroupBox3, "uiGroupBox3");
			this.uiGroupBox3.Name = "uiGroupBox3";
			this.uiGroupBox3.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// cboDataSource
			// 
			this.cboDataSource.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboDataSource, "cboDataSource");
			this.cboDataSource.Name = "cboDataSource";
			this.cboDataSource.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox1.Controls.Add(this.txtXMax);
			this.uiGroupBox1.Controls.Add(this.txtXMin);
			this.uiGroupBox1.Controls.Add(this.label2);
			this.uiGroupBox1.Controls.Add(this.label1);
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
			this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// cmdOK
			// 
			resources.ApplyResources(this.cmdOK, "cmdOK");
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmZeroCrossings
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.uiGroupBox3);
			this.Controls.Add(this.uiGroupBox1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmZeroCrossings";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).EndInit();
			this.uiGroupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.uiGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
