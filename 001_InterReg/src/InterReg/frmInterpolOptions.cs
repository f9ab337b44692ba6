/*
 * Dialog for choosing which point list to interpolate, whether to extrapolate, and the drawing
 * colour. OnLoad fills the combo box from the current plotter's "PointLists" table. Each item
 * shows the list name and carries its ID, and the list open in the point editor is preselected.
 * After the dialog closes, the caller reads bOK, ListID, GraphColor and chkExtraPolation.
 */
using KS.VisualStyles;
using InterReg.Properties;

namespace InterReg
{
    /// <summary>
    /// frmInterpolOptions : Options for Interpolation of spatial data points
    /// </summary>
    public class frmInterpolOptions : VistaWindow
	{
		/// <summary>
		/// Set to true only by the OK button, which has no DialogResult of its own, so callers test
		/// this flag instead.
		/// </summary>
		public bool bOK;
		private System.ComponentModel.IContainer components;
		private Janus.Windows.EditControls.UIButton cmdCancel;
		private Janus.Windows.EditControls.UIButton cmdOK;
		private System.Windows.Forms.Label label1;
		internal Janus.Windows.EditControls.UIComboBox cboList;
		private ucDrawOptions ucDrawOptions1;
		internal Janus.Windows.EditControls.UICheckBox chkExtraPolation;

		#region Windows Form Designer generated code
		public frmInterpolOptions()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			
			//Add any constructor code after InitializeComponent call
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInterpolOptions));
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.label1 = new System.Windows.Forms.Label();
			this.cboList = new Janus.Windows.EditControls.UIComboBox();
			this.ucDrawOptions1 = new ucDrawOptions();
			this.chkExtraPolation = new Janus.Windows.EditControls.UICheckBox();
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
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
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
			resources.ApplyResources(this.ucDrawOptions1, "ucDrawOptions1");
			this.ucDrawOptions1.Name = "ucDrawOptions1";
			// 
			// chkExtraPolation
			// 
			resources.ApplyResources(this.chkExtraPolation, "chkExtraPolation");
			this.chkExtraPolation.Name = "chkExtraPolation";
			this.chkExtraPolation.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// frmInterpolOptions
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.chkExtraPolation);
			this.Controls.Add(this.ucDrawOptions1);
			this.Controls.Add(this.cboList);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInterpolOptions";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            System.Data.DataTable dtPointLists = null;
            // If reading the table throws, loading stops here and the combo box stays unfilled.
            try
            {
                dtPointLists = Program.fMainForm.CurrentPlotter.DS.Tables["PointLists"];
            } catch(System.Exception )
            {
                return;
            }

           cboList.Items.Clear();
            foreach (System.Data.DataRow dr in dtPointLists.Rows)
            {
                int Id = dr["ID"].SafeInt();
                string sLine = dr["ListName"].ToString();

                // Item text is ListName and item value is the row's ID, which is what ListID later
                // returns.
                cboList.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
			            new Janus.Windows.EditControls.UIComboBoxItem(sLine, Id)});

            }
            try
            {
                // Any failure to preselect is ignored, leaving no item selected.
                cboList.SelectedValue = Program.fMainForm.ucPointEdit1.CurrentListID;
            } catch(System.Exception )
            {
            }
        }
        public int ListID
        {
            // Valid only once an item is selected, since it casts the selected item's ID value to
            // int.
            get { return (int)cboList.SelectedValue; }
        }
        public System.Drawing.Color GraphColor
        {
            get { return ucDrawOptions1.cbDrawColor.SelectedColor; }
            set
            {
                // A colour the picker rejects is swallowed, keeping its previous selection.
                try
                {
                    ucDrawOptions1.cbDrawColor.SelectedColor = value;
                }
                catch { }
            }
        }
		private void cmdOK_Click(System.Object sender, System.EventArgs e)
		{
			bOK = true;
			Close();
		}

		private void cmdCancel_Click(System.Object sender, System.EventArgs e)
		{
            // The button's DialogResult.Cancel closes the form, so this handler only steps the
            // shared colour cycler back, and bOK stays false.
            Program.ColorCycler.StepBack();
		}
	}
}
