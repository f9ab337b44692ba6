namespace InterReg
{
    partial class ucFunction
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFunction));
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.txtPolynomDegree = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.cmdLibrary = new Janus.Windows.EditControls.UIButton();
            this.cmdSyntaxHelp = new Janus.Windows.EditControls.UIButton();
            this.cboUserFunction = new Janus.Windows.EditControls.UIComboBox();
            this.cmdCheckSyntax = new Janus.Windows.EditControls.UIButton();
            this.lblPolynomDegree = new System.Windows.Forms.Label();
            this.cboFunction = new Janus.Windows.EditControls.UIComboBox();
            this.radUserDefined = new Janus.Windows.EditControls.UIRadioButton();
            this.radPreDefined = new Janus.Windows.EditControls.UIRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiGroupBox1
            // 
            resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
            this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.uiGroupBox1.Controls.Add(this.txtPolynomDegree);
            this.uiGroupBox1.Controls.Add(this.cmdLibrary);
            this.uiGroupBox1.Controls.Add(this.cmdSyntaxHelp);
            this.uiGroupBox1.Controls.Add(this.cboUserFunction);
            this.uiGroupBox1.Controls.Add(this.cmdCheckSyntax);
            this.uiGroupBox1.Controls.Add(this.lblPolynomDegree);
            this.uiGroupBox1.Controls.Add(this.cboFunction);
            this.uiGroupBox1.Controls.Add(this.radUserDefined);
            this.uiGroupBox1.Controls.Add(this.radPreDefined);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // txtPolynomDegree
            // 
            resources.ApplyResources(this.txtPolynomDegree, "txtPolynomDegree");
            this.txtPolynomDegree.Name = "txtPolynomDegree";
            this.txtPolynomDegree.Value = 3;
            this.txtPolynomDegree.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // cmdLibrary
            // 
            resources.ApplyResources(this.cmdLibrary, "cmdLibrary");
            this.cmdLibrary.Name = "cmdLibrary";
            this.cmdLibrary.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmdLibrary.Click += new System.EventHandler(this.cmdLibrary_Click);
            // 
            // cmdSyntaxHelp
            // 
            resources.ApplyResources(this.cmdSyntaxHelp, "cmdSyntaxHelp");
            this.cmdSyntaxHelp.Name = "cmdSyntaxHelp";
            this.cmdSyntaxHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmdSyntaxHelp.Click += new System.EventHandler(this.cmdSyntaxHelp_Click);
            // 
            // cboUserFunction
            // 
            resources.ApplyResources(this.cboUserFunction, "cboUserFunction");
            this.cboUserFunction.Name = "cboUserFunction";
            this.cboUserFunction.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // cmdCheckSyntax
            // 
            resources.ApplyResources(this.cmdCheckSyntax, "cmdCheckSyntax");
            this.cmdCheckSyntax.Name = "cmdCheckSyntax";
            this.cmdCheckSyntax.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmdCheckSyntax.Click += new System.EventHandler(this.cmdCheckSyntax_Click);
            // 
            // lblPolynomDegree
            // 
            resources.ApplyResources(this.lblPolynomDegree, "lblPolynomDegree");
            this.lblPolynomDegree.BackColor = System.Drawing.Color.Transparent;
            this.lblPolynomDegree.Name = "lblPolynomDegree";
            // 
            // cboFunction
            // 
            resources.ApplyResources(this.cboFunction, "cboFunction");
            this.cboFunction.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cboFunction.Name = "cboFunction";
            this.cboFunction.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cboFunction.SelectedIndexChanged += new System.EventHandler(this.cboFunction_SelectedIndexChanged);
            // 
            // radUserDefined
            // 
            resources.ApplyResources(this.radUserDefined, "radUserDefined");
            this.radUserDefined.Name = "radUserDefined";
            this.radUserDefined.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.radUserDefined.CheckedChanged += new System.EventHandler(this.radUserDefined_CheckedChanged);
            // 
            // radPreDefined
            // 
            resources.ApplyResources(this.radPreDefined, "radPreDefined");
            this.radPreDefined.Checked = true;
            this.radPreDefined.Name = "radPreDefined";
            this.radPreDefined.TabStop = true;
            this.radPreDefined.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.radPreDefined.CheckedChanged += new System.EventHandler(this.radPreDefined_CheckedChanged);
            // 
            // ucFunction
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uiGroupBox1);
            this.Name = "ucFunction";
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.uiGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        internal Janus.Windows.EditControls.UIRadioButton radPreDefined;
        internal Janus.Windows.EditControls.UIRadioButton radUserDefined;
        internal Janus.Windows.EditControls.UIComboBox cboFunction;
        internal Janus.Windows.GridEX.EditControls.IntegerUpDown txtPolynomDegree;
        private System.Windows.Forms.Label lblPolynomDegree;
        internal Janus.Windows.EditControls.UIComboBox cboUserFunction;
        private Janus.Windows.EditControls.UIButton cmdCheckSyntax;
        private Janus.Windows.EditControls.UIButton cmdSyntaxHelp;
        private Janus.Windows.EditControls.UIButton cmdLibrary;
    }
}
