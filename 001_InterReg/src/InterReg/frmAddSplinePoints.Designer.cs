namespace InterReg
{
    partial class frmAddSplinePoints
    {
        private System.ComponentModel.IContainer components;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
        internal Janus.Windows.GridEX.EditControls.IntegerUpDown txtNumPoints;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox3;
        private Janus.Windows.EditControls.UIComboBox cboDataSource;
        public System.Windows.Forms.Label lblPointNumber;
        public Janus.Windows.EditControls.UIButton cmdCancel;
        public Janus.Windows.EditControls.UIButton cmdOK;
        public ucDrawOptions ucDrawOptions1;
        private Janus.Windows.GridEX.EditControls.EditBox txtXMax;
        private Janus.Windows.GridEX.EditControls.EditBox txtXMin;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddSplinePoints));
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.txtXMax = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtXMin = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this.lblPointNumber = new System.Windows.Forms.Label();
            this.txtNumPoints = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
            this.cboDataSource = new Janus.Windows.EditControls.UIComboBox();
            this.ucDrawOptions1 = new ucDrawOptions();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
            this.uiGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).BeginInit();
            this.uiGroupBox3.SuspendLayout();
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
            // uiGroupBox1
            // 
            this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.uiGroupBox1.Controls.Add(this.txtXMax);
            this.uiGroupBox1.Controls.Add(this.txtXMin);
            this.uiGroupBox1.Controls.Add(this.label2);
            this.uiGroupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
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
            // uiGroupBox2
            // 
            this.uiGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.uiGroupBox2.Controls.Add(this.lblPointNumber);
            this.uiGroupBox2.Controls.Add(this.txtNumPoints);
            resources.ApplyResources(this.uiGroupBox2, "uiGroupBox2");
            this.uiGroupBox2.Name = "uiGroupBox2";
            this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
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
            // uiGroupBox3
            // 
            this.uiGroupBox3.Controls.Add(this.cboDataSource);
            resources.ApplyResources(this.uiGroupBox3, "uiGroupBox3");
            this.uiGroupBox3.Name = "uiGroupBox3";
            this.uiGroupBox3.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // cboDataSource
            // 
            this.cboDataSource.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            resources.ApplyResources(this.cboDataSource, "cboDataSource");
            this.cboDataSource.Name = "cboDataSource";
            this.cboDataSource.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // ucDrawOptions1
            // 
            resources.ApplyResources(this.ucDrawOptions1, "ucDrawOptions1");
            this.ucDrawOptions1.Name = "ucDrawOptions1";
            // 
            // frmAddSplinePoints
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.ucDrawOptions1);
            this.Controls.Add(this.uiGroupBox3);
            this.Controls.Add(this.uiGroupBox2);
            this.Controls.Add(this.uiGroupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddSplinePoints";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.uiGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
            this.uiGroupBox2.ResumeLayout(false);
            this.uiGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).EndInit();
            this.uiGroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
