/*
 * Dialog that collects one X value and a data source, plus a draw colour from the embedded
 * ucDrawOptions. Before showing it, the caller sets XAxisDataType, fills cboXVal through AddPOI,
 * which keeps items in ascending X order, and fills the source list through AddDataSource.
 * XAxisDataType decides whether X is shown and parsed as a number or as a date converted by
 * clsDoubleConvert. After the form closes, bOK tells whether OK passed IsValid. XVal,
 * SelectedDatasourceGUID and GraphColor then read the choices back.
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
using KS.GridMain;

namespace InterReg {
	/// <summary>
	/// Summary description for frmTangent.
	/// </summary>
	public class frmTangent : KS.VisualStyles.VistaWindow {

		#region Variables

		/// <summary>
		/// Stays false unless OK is pressed and IsValid succeeds; Cancel only sets DialogResult.
		/// </summary>
		public bool bOK;

		private System.ComponentModel.IContainer components;
		public UIButton cmdCancel;
		public UIButton cmdOK;
		private ucDrawOptions ucDrawOptions1;
		private UIComboBox cboDataSource;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblPointInfo;
		internal UIComboBox cboXVal;
		/// <summary>
		/// Any value other than axNumeric is handled as date/time by XVal, AddPOI and IsValid.
		/// </summary>
		public AxisDataTypes XAxisDataType;

		#endregion

		#region Implementation

		public frmTangent() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Blank until a value is chosen or the combo gets focus.
			lblPointInfo.Text = "";
			cboXVal.SelectedValueChanged += new EventHandler(cboX_SelectedValueChanged);
			cboXVal.GotFocus += new EventHandler(cboX_GotFocus);
		}

		private void cboX_SelectedValueChanged(object sender, EventArgs e) {
			UIComboBox o = sender as UIComboBox;
			// Shows the point's key as a hint, or nothing when the key is a GUID or the item is
			// not a GraphPoint.
			lblPointInfo.Text = ListItemDescription(o.SelectedValue);
		}

		private void cboX_GotFocus(object sender, EventArgs e) {
			UIComboBox o = sender as UIComboBox;
			lblPointInfo.Text = ListItemDescription(o.SelectedValue);
		}

		private void cmdOK_Click(object sender, EventArgs e) {
			if (!IsValid()) {
				return;
			}

			bOK = true;
			this.Close();
		}

		/// <summary>
		/// Items hold either a GraphPoint (from AddPOI(GraphPoint)) or a plain double (from
		/// AddPOI(double)); this yields the X value for both so AddPOI can compare them.
		/// </summary>
		private double ListItem2Double(object value) {
			GraphPoint pIt;

			if (value is GraphPoint) {
				pIt = (GraphPoint)value;
				return pIt.X.DoubleValue;
			} else {
				return value.SafeDouble();
			}
		}

		/// <summary>
		/// A GraphPoint key that parses as a GUID gives an empty description; any other key is
		/// returned as the text.
		/// </summary>
		private string ListItemDescription(object value) {
			GraphPoint pIt;
			Guid guidOut = default(System.Guid);

			if (value is GraphPoint) {
				pIt = (GraphPoint)value;
				// See if the value of the ListItem is a valid GUID
				if (Guid.TryParse(pIt.Key, out guidOut)) {
					return "";
				} else {
					return pIt.Key;
				}
			} else {
				return "";
			}
		}


		/// <summary>
		/// The getter prefers the selected item and falls back to parsing the typed text. In
		/// numeric mode the selected value is returned as stored, a GraphPoint or a double. Date
		/// mode always reduces it to a double through ListItem2Double. Convert.ToDateTime throws
		/// for text that is not a date.
		/// </summary>
		public object XVal {
			get {
				switch (XAxisDataType) {
					case AxisDataTypes.axNumeric:
						if (cboXVal.SelectedValue != null) {
							return cboXVal.SelectedValue;
						} else {
							return cboXVal.Text.SafeDouble();
						}
					default:
						// Date Time
						if (cboXVal.SelectedValue != null) {
							// Get the X value from the point
							return ListItem2Double(cboXVal.SelectedValue);
						} else {
							return clsDoubleConvert.Date2Double(Convert.ToDateTime(cboXVal.Text));
						}
				}
			}
			// Writes only the combo text, not the selection; null clears it. Numeric GraphPoints
			// use twice Program.RoundResultsDigits digits, and dates use the general "G" pattern.
			set {
				if (value == null) {
					cboXVal.Text = "";
				} else {
					switch (XAxisDataType) {
						case AxisDataTypes.axNumeric:
							if (value is GraphPoint) {
								cboXVal.Text = ((GraphPoint)value).X.ToString(Program.RoundResultsDigits * 2);
							} else {
								cboXVal.Text = value.ToString();
							}
							break;
						default:
							if (value is GraphPoint) {
								cboXVal.Text = clsDoubleConvert.Double2Date(((GraphPoint)value).X.DoubleValue).ToString("G");
							} else {
								cboXVal.Text = clsDoubleConvert.Double2Date(value.SafeDouble()).ToString("G");
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// A linear scan stops at the first item whose X is not less than the new one, so the list
		/// stays ascending and a tie goes before the existing item. With items 1, 3 and 5 and a new
		/// X of 3, i ends at 1, inserting before the old 3.
		/// </summary>
		public void AddPOI(GraphPoint poix) {
			int i = 0;
			while (i < cboXVal.Items.Count && poix.X.DoubleValue > ListItem2Double(cboXVal.Items[i].Value)) {
				i += 1;
			}

			switch (XAxisDataType) {
				case AxisDataTypes.axNumeric:
					cboXVal.Items.Insert(i, new UIComboBoxItem(poix.X.ToString(Program.RoundResultsDigits * 2), poix));
					break;
				default:
					cboXVal.Items.Insert(i, new UIComboBoxItem(clsDoubleConvert.Double2Date(poix.X).ToString("G"), poix));
					break;
			}
		}

		/// <summary>
		/// Same ordered insert as the GraphPoint overload, but the item value is the bare double
		/// and numeric text uses default formatting.
		/// </summary>
		public void AddPOI(double poix) {
			int i = 0;
			while (i < cboXVal.Items.Count && poix > ListItem2Double(cboXVal.Items[i].Value)) {
				i += 1;
			}

			switch (XAxisDataType) {
				case AxisDataTypes.axNumeric:
					cboXVal.Items.Insert(i, new UIComboBoxItem(poix.ToString(), poix));
					break;
				default:
					cboXVal.Items.Insert(i, new UIComboBoxItem(clsDoubleConvert.Double2Date(poix).ToString("G"), poix));
					break;
			}
		}

		/// <summary>
		/// Only checks that the text parses in the current mode; on failure it shows TAN01 and
		/// refocuses the combo, so OK leaves the form open.
		/// </summary>
		private bool IsValid() {
			switch (XAxisDataType) {
				case AxisDataTypes.axNumeric:
					// X Value
					if (!Strings.IsNumeric(cboXVal.Text)) {
						Program.ErrMsgBox(Properties.Resources.TAN01);
						cboXVal.Focus();
						return false;
					}
					break;
				default:
					// X Value
					if (!Strings.IsDate(cboXVal.Text)) {
						Program.ErrMsgBox(Properties.Resources.TAN01);
						cboXVal.Focus();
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

		/// <summary>
		/// Passes through to the draw-options colour button; the setter ignores any exception.
		/// </summary>
		public Color GraphColor {
			get {
				return this.ucDrawOptions1.cbDrawColor.SelectedColor;
			}
			set {
				try {
					ucDrawOptions1.cbDrawColor.SelectedColor = value;
				} catch { }
			}
		}

		#endregion


		#region Event Handlers

		/// <summary>
		/// Pairs with the PopColor call in the ucDrawOptions constructor.
		/// </summary>
		private void cmdCancel_Click(object sender, EventArgs e) {
			Program.ColorCycler.StepBack();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTangent));
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.ucDrawOptions1 = new ucDrawOptions();
			this.cboXVal = new Janus.Windows.EditControls.UIComboBox();
			this.cboDataSource = new Janus.Windows.EditControls.UIComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblPointInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
			// ucDrawOptions1
			// 
			this.ucDrawOptions1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.ucDrawOptions1, "ucDrawOptions1");
			this.ucDrawOptions1.Name = "ucDrawOptions1";
			// 
			// cboXVal
			// 
			resources.ApplyResources(this.cboXVal, "cboXVal");
			this.cboXVal.Name = "cboXVal";
			this.cboXVal.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// cboDataSource
			// 
			this.cboDataSource.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboDataSource, "cboDataSource");
			this.cboDataSource.Name = "cboDataSource";
			this.cboDataSource.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
			// 
			// lblPointInfo
			// 
			this.lblPointInfo.ForeColor = System.Drawing.Color.Blue;
			resources.ApplyResources(this.lblPointInfo, "lblPointInfo");
			this.lblPointInfo.Name = "lblPointInfo";
			// 
			// frmTangent
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.lblPointInfo);
			this.Controls.Add(this.cboDataSource);
			this.Controls.Add(this.ucDrawOptions1);
			this.Controls.Add(this.cboXVal);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTangent";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		#endregion
	}
}
