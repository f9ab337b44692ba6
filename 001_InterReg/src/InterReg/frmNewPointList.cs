/*
 * Dialog that asks for the title of a new point list and its drawing colour. OK closes the form
 * and sets bOK only when the title is not blank. Cancel steps the shared colour cycler back.
 */
using KS.VisualStyles;
using InterReg.Properties;

namespace InterReg
{
    /// <summary>
    /// frmNewPointList : Form for entering point sources
    /// </summary>
    public class frmNewPointList : VistaWindow
	{
		public bool bOK;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.EditControls.UIButton cmdCancel;
		private Janus.Windows.EditControls.UIButton cmdOK;
		internal Janus.Windows.GridEX.EditControls.EditBox txtTitle;
		private ucDrawOptions ucDrawOptions1;

		#region Windows Form Designer generated code
		public frmNewPointList()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewPointList));
			this.label1 = new System.Windows.Forms.Label();
			this.txtTitle = new Janus.Windows.GridEX.EditControls.EditBox();
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.ucDrawOptions1 = new ucDrawOptions();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// txtTitle
			// 
			resources.ApplyResources(this.txtTitle, "txtTitle");
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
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
			// ucDrawOptions1
			// 
			resources.ApplyResources(this.ucDrawOptions1, "ucDrawOptions1");
			this.ucDrawOptions1.Name = "ucDrawOptions1";
			// 
			// frmNewPointList
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.ucDrawOptions1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNewPointList";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void cmdOK_Click(System.Object sender, System.EventArgs e)
		{
			// On failure IsValid has already shown the error and focused the title box, so the
			// dialog stays open.
			if (! IsValid()) return;
			bOK = true;
            this.Close();
		}

		public bool IsValid()
		{
			// Trimming rejects whitespace-only titles such as "   " as well as empty ones.
			if (txtTitle.Text.Trim() == "") {
				Program.ErrMsgBox(Resources.POINTCAT01);
				txtTitle.Focus();
				return false;
			}
			return true;
		}

        public System.Drawing.Color GraphColor
        {
            get { return ucDrawOptions1.cbDrawColor.SelectedColor; }
            set 
            {
                // Errors from the colour picker are swallowed, keeping its previous colour.
                try { ucDrawOptions1.cbDrawColor.SelectedColor = value; } catch { }
            }
        }
		private void cmdCancel_Click(System.Object sender, System.EventArgs e)
		{
            Program.ColorCycler.StepBack();
		}
	}
}
