/*
 * Collects the settings of a regression run and exposes them through ListID, Method and
 * GraphColor, which the caller reads after the dialog closes; bOK tells whether OK was pressed.
 * OnLoad fills the recent user formulas into ucFunction and the point lists from the current
 * plotter's DataSet. It then selects the list open in the main form's point editor. OK closes only
 * after ucFunction accepts its input. Cancel steps Program.ColorCycler back one step.
 */
using System;
using System.Data;
using System.Drawing;

using KS.VisualStyles;
using Janus.Windows.EditControls;
using InterReg.Properties;

namespace InterReg
{
    /// <summary>
    /// Regression: the point list, the function (ucFunction), the method (Levenberg-Marquardt,
    /// L-BFGS or genetic) and the colour. OK keeps the formula among the recent ones and the
    /// predefined choice in the LastPredefFuncIndex setting.
    /// </summary>
    public class frmRegression : VistaWindow
    {
        public bool bOK;

        private System.Windows.Forms.Label lblList;
        internal UIComboBox cboList;
        internal ucFunction ucFunction1;
        private UIGroupBox grpMethod;
        internal UIRadioButton radLM;
        internal UIRadioButton radLBFGS;
        internal UIRadioButton radGenetic;
        private ucDrawOptions ucDrawOptions1;
        private UIButton cmdHelp;
        private UIButton cmdOK;
        private UIButton cmdCancel;

        public frmRegression()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            foreach (string s in Program.UserFunctions.list)
            {
                ucFunction1.cboUserFunction.Items.Add(s);
            }
            if (Program.LastUserFunction != "")
            {
                ucFunction1.cboUserFunction.Text = Program.LastUserFunction;
            }

            // If any link of this chain throws, loading stops here and the list box is left
            // unfilled.
            DataTable dt = null;
            try
            {
                dt = Program.fMainForm.CurrentPlotter.DS.Tables["PointLists"];
            }
            catch (Exception)
            {
                return;
            }
            cboList.Items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                // Each item shows the list name and carries the row's ID as its value, which
                // ListID later casts back to int.
                cboList.Items.Add(new UIComboBoxItem(dr["ListName"].ToString(), dr["ID"].SafeInt()));
            }
            try
            {
                cboList.SelectedValue = Program.fMainForm.ucPointEdit1.CurrentListID;
            }
            catch (Exception)
            {
            }
        }

        public int ListID
        {
            // Read this only while a list is selected; otherwise SelectedValue is not an int and
            // the cast throws.
            get { return (int)cboList.SelectedValue; }
        }

        /// <summary>
        /// The caption of the chosen method.
        /// </summary>
        public string Method
        {
            get
            {
                if (radLBFGS.Checked) return radLBFGS.Text;
                if (radGenetic.Checked) return radGenetic.Text;
                return radLM.Text;
            }
        }

        public Color GraphColor
        {
            get { return ucDrawOptions1.cbDrawColor.SelectedColor; }
            set
            {
                // A colour the box refuses is ignored and the previous selection stays.
                try
                {
                    ucDrawOptions1.cbDrawColor.SelectedColor = value;
                }
                catch { }
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (!ucFunction1.IsValid()) return;
            // Only a user-defined formula is added to the recent ones, but the predefined index is
            // saved in every case.
            if (ucFunction1.radUserDefined.Checked)
            {
                Program.UserFunctions.AddFunction(ucFunction1.cboUserFunction.Text);
                Program.LastUserFunction = ucFunction1.cboUserFunction.Text;
            }
            Program.SaveMySetting("LastPredefFuncIndex", ucFunction1.cboFunction.SelectedIndex);
            bOK = true;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Runs on the Cancel button and on Escape, since it is the CancelButton. Closing with
            // the window's close box does not step the cycler back.
            Program.ColorCycler.StepBack();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_Regression);
        }

        private void InitializeComponent()
        {
            this.lblList = new System.Windows.Forms.Label();
            this.cboList = new UIComboBox();
            this.ucFunction1 = new ucFunction();
            this.grpMethod = new UIGroupBox();
            this.radLM = new UIRadioButton();
            this.radLBFGS = new UIRadioButton();
            this.radGenetic = new UIRadioButton();
            this.ucDrawOptions1 = new ucDrawOptions();
            this.cmdHelp = new UIButton();
            this.cmdOK = new UIButton();
            this.cmdCancel = new UIButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpMethod)).BeginInit();
            this.grpMethod.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblList
            // 
            this.lblList.BackColor = System.Drawing.Color.Transparent;
            this.lblList.Location = new System.Drawing.Point(12, 15);
            this.lblList.Name = "lblList";
            this.lblList.Size = new System.Drawing.Size(70, 16);
            this.lblList.Text = "Point list:";
            // 
            // cboList
            // 
            this.cboList.ComboStyle = ComboStyle.DropDownList;
            this.cboList.Location = new System.Drawing.Point(86, 12);
            this.cboList.Name = "cboList";
            this.cboList.Size = new System.Drawing.Size(236, 21);
            this.cboList.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // ucFunction1
            // 
            this.ucFunction1.Location = new System.Drawing.Point(8, 42);
            this.ucFunction1.Name = "ucFunction1";
            this.ucFunction1.Size = new System.Drawing.Size(440, 110);
            // 
            // grpMethod
            // 
            this.grpMethod.BackColor = System.Drawing.Color.Transparent;
            this.grpMethod.Controls.Add(this.radLM);
            this.grpMethod.Controls.Add(this.radLBFGS);
            this.grpMethod.Controls.Add(this.radGenetic);
            this.grpMethod.Location = new System.Drawing.Point(8, 158);
            this.grpMethod.Name = "grpMethod";
            this.grpMethod.Size = new System.Drawing.Size(440, 50);
            this.grpMethod.Text = "Method";
            this.grpMethod.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // radLM
            // 
            this.radLM.Checked = true;
            this.radLM.Location = new System.Drawing.Point(10, 20);
            this.radLM.Name = "radLM";
            this.radLM.Size = new System.Drawing.Size(150, 18);
            this.radLM.TabStop = true;
            this.radLM.Text = Resources.ebi_LevenbergMarquardt;
            this.radLM.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // radLBFGS
            // 
            this.radLBFGS.Location = new System.Drawing.Point(170, 20);
            this.radLBFGS.Name = "radLBFGS";
            this.radLBFGS.Size = new System.Drawing.Size(110, 18);
            this.radLBFGS.Text = "L-BFGS";
            this.radLBFGS.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // radGenetic
            // 
            this.radGenetic.Location = new System.Drawing.Point(290, 20);
            this.radGenetic.Name = "radGenetic";
            this.radGenetic.Size = new System.Drawing.Size(140, 18);
            this.radGenetic.Text = "Genetic algorithm";
            this.radGenetic.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // ucDrawOptions1
            // 
            this.ucDrawOptions1.BackColor = System.Drawing.Color.Transparent;
            this.ucDrawOptions1.Location = new System.Drawing.Point(8, 214);
            this.ucDrawOptions1.Name = "ucDrawOptions1";
            this.ucDrawOptions1.Size = new System.Drawing.Size(318, 56);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(204, 280);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(80, 25);
            this.cmdHelp.Text = "Help";
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(286, 280);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 25);
            this.cmdOK.Text = "OK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(368, 280);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(80, 25);
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmRegression
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(456, 315);
            this.Controls.Add(this.lblList);
            this.Controls.Add(this.cboList);
            this.Controls.Add(this.ucFunction1);
            this.Controls.Add(this.grpMethod);
            this.Controls.Add(this.ucDrawOptions1);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegression";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.ebg_Regression;
            ((System.ComponentModel.ISupportInitialize)(this.grpMethod)).EndInit();
            this.grpMethod.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
