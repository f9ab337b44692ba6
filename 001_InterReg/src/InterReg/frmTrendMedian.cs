/*
 * Dialog that picks a point list and a draw colour. On load it fills cboList from the PointLists
 * table of the main form's current plotter. Each item shows ListName and carries the integer ID as
 * its value. It then tries to preselect the list the point editor has open. After closing, the
 * caller checks bOK and reads ListID and GraphColor; Cancel steps the colour cycler back.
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
using System.Data;
using System.Drawing;

namespace InterReg {
	/// <summary>
	/// Summary description for frmTrendMedian.
	/// </summary>
	public class frmTrendMedian : KS.VisualStyles.VistaWindow {

		#region Variables

		public bool bOK;

		private System.ComponentModel.IContainer components;
		private UIGroupBox uiGroupBox1;
		internal UIComboBox cboList;
		internal ucDrawOptions ucDrawOptions1;
		public UIButton cmdCancel;
		public UIButton cmdOK;

		#endregion

		#region Implementation

		public frmTrendMedian() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			DataTable dt = null;
			try {
				// Any exception while reaching the table ends OnLoad early, leaving cboList as
				// designed.
				dt = Program.fMainForm.CurrentPlotter.DS.Tables["PointLists"];
			} catch (Exception) {
				return;
			}

			cboList.Items.Clear();
			foreach (DataRow dr in dt.Rows) {
				int ID = dr["ID"].SafeInt();
				string ListName = dr["ListName"].ToString();
				cboList.Items.Add(new UIComboBoxItem(ListName, ID));
			}


			try {
				// Preselection is optional; a failure here is ignored and the list keeps its
				// current selection.
				cboList.SelectedValue = Program.fMainForm.ucPointEdit1.CurrentListID;
			} catch (Exception) {
			}
		}

		private void cmdOK_Click(object sender, EventArgs e) {
			bOK = true;
			this.Close();
		}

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

		/// <summary>
		/// OnLoad stores an int as each value; with no selection SelectedValue is null and the
		/// unboxing cast throws NullReferenceException.
		/// </summary>
		public int ListID {
			get { 
				return (int)(cboList.SelectedValue);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTrendMedian));
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.cboList = new Janus.Windows.EditControls.UIComboBox();
			this.ucDrawOptions1 = new ucDrawOptions();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox1.Controls.Add(this.cboList);
			resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// cboList
			// 
			this.cboList.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			resources.ApplyResources(this.cboList, "cboList");
			this.cboList.Name = "cboList";
			this.cboList.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// ucDrawOptions1
			// 
			this.ucDrawOptions1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.ucDrawOptions1, "ucDrawOptions1");
			this.ucDrawOptions1.Name = "ucDrawOptions1";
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
			// frmTrendMedian
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.uiGroupBox1);
			this.Controls.Add(this.ucDrawOptions1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTrendMedian";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
