using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace InterReg
{
	public partial class frmDerivation : KS.VisualStyles.VistaWindow
	{
		protected override void Dispose(bool disposing)
		{
		    if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDerivation));
            this.ucDrawOptions1 = new InterReg.ucDrawOptions();
            this.cboDataSource = new Janus.Windows.EditControls.UIComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.radDerivation1 = new Janus.Windows.EditControls.UIRadioButton();
            this.radDerivation2 = new Janus.Windows.EditControls.UIRadioButton();
            this.radDerivation3 = new Janus.Windows.EditControls.UIRadioButton();
            this.SuspendLayout();
            // 
            // ucDrawOptions1
            // 
            this.ucDrawOptions1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucDrawOptions1, "ucDrawOptions1");
            this.ucDrawOptions1.Name = "ucDrawOptions1";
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
            // radDerivation1
            // 
            resources.ApplyResources(this.radDerivation1, "radDerivation1");
            this.radDerivation1.Checked = true;
            this.radDerivation1.Name = "radDerivation1";
            this.radDerivation1.TabStop = true;
            this.radDerivation1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // radDerivation2
            // 
            resources.ApplyResources(this.radDerivation2, "radDerivation2");
            this.radDerivation2.Name = "radDerivation2";
            this.radDerivation2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // radDerivation3
            // 
            resources.ApplyResources(this.radDerivation3, "radDerivation3");
            this.radDerivation3.Name = "radDerivation3";
            this.radDerivation3.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // frmDerivation
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.radDerivation3);
            this.Controls.Add(this.radDerivation2);
            this.Controls.Add(this.radDerivation1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.ucDrawOptions1);
            this.Controls.Add(this.cboDataSource);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDerivation";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmDerivation_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		
        private IContainer components;

        private ucDrawOptions ucDrawOptions1;

        private Janus.Windows.EditControls.UIComboBox cboDataSource;

        private Label label1;

        private Janus.Windows.EditControls.UIButton cmdCancel;

        private Janus.Windows.EditControls.UIButton cmdOK;

        private Janus.Windows.EditControls.UIRadioButton radDerivation1;
		
        private Janus.Windows.EditControls.UIRadioButton radDerivation2;
		
        private Janus.Windows.EditControls.UIRadioButton radDerivation3;
    }
}
