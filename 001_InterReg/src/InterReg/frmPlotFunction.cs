/*
 * Dialog where the user types or picks a formula in X, checks it with MathParser and chooses a
 * drawing colour. OnLoad fills the combo box from Program.UserFunctionsPlot and pre-enters the
 * last formula used. OK parses the text, then stores it in that history and as the last formula
 * before setting bOK. The syntax help window is created on first request and reused after that. It
 * is disposed when the form closes, when a control is removed, or when the form is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Welriria.MathParser;
using KS.VisualStyles;
using InterReg.Properties;

namespace InterReg
{
    /// <summary>
    /// frmPlotFunction : Form for entering UserDefined function.
    /// </summary>
    public class frmPlotFunction : VistaWindow
    {
        /// <summary>
        /// True only after OK with a formula that parsed without error.
        /// </summary>
        public bool bOK;
        /// <summary>
        /// Public so the caller can use it after OK; it then holds the expression from the
        /// successful CheckSyntax call.
        /// </summary>
        public MathParser Parser;
        /// <summary>
        /// Null until the syntax help button is first clicked, and reset to null whenever the
        /// window is disposed.
        /// </summary>
        private frmParamHelp DlgHelp;
        private System.ComponentModel.IContainer components;
        private Janus.Windows.EditControls.UIButton cmdCheckSyntax;
        private System.Windows.Forms.Label lblTherm;
        private ucDrawOptions ucDrawOptions1;
        private Janus.Windows.EditControls.UIButton cmdHelp;
        private Janus.Windows.EditControls.UIButton cmdCancel;
        private Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UIComboBox cboUserFunction;
        private Janus.Windows.EditControls.UIButton cmdSyntaxHelp;

        #region Windows Form Designer generated code
        public frmPlotFunction()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent(); 
            Parser = new MathParser();
            // Numbers in the formula are read with the current formatting culture.
            Parser.CultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            Parser.DeleteVar("Y"); //! In this context the independent variable is 'X'
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting the field to null lets OnClosing and OnControlRemoved skip a window that
                // is already disposed.
                if (DlgHelp != null)
                {
                    DlgHelp.Dispose();
                    DlgHelp = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlotFunction));
            this.cmdCheckSyntax = new Janus.Windows.EditControls.UIButton();
            this.lblTherm = new System.Windows.Forms.Label();
            this.ucDrawOptions1 = new ucDrawOptions();
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.cboUserFunction = new Janus.Windows.EditControls.UIComboBox();
            this.cmdSyntaxHelp = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // cmdCheckSyntax
            // 
            resources.ApplyResources(this.cmdCheckSyntax, "cmdCheckSyntax");
            this.cmdCheckSyntax.Name = "cmdCheckSyntax";
            this.cmdCheckSyntax.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdCheckSyntax.Click += new System.EventHandler(this.cmdCheckSyntax_Click);
            // 
            // lblTherm
            // 
            resources.ApplyResources(this.lblTherm, "lblTherm");
            this.lblTherm.BackColor = System.Drawing.Color.Transparent;
            this.lblTherm.Name = "lblTherm";
            // 
            // ucDrawOptions1
            // 
            resources.ApplyResources(this.ucDrawOptions1, "ucDrawOptions1");
            this.ucDrawOptions1.Name = "ucDrawOptions1";
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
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
            // cboUserFunction
            // 
            resources.ApplyResources(this.cboUserFunction, "cboUserFunction");
            this.cboUserFunction.Name = "cboUserFunction";
            this.cboUserFunction.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // cmdSyntaxHelp
            // 
            resources.ApplyResources(this.cmdSyntaxHelp, "cmdSyntaxHelp");
            this.cmdSyntaxHelp.Name = "cmdSyntaxHelp";
            this.cmdSyntaxHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdSyntaxHelp.Click += new System.EventHandler(this.cmdSyntaxHelp_Click);
            // 
            // frmPlotFunction
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.cmdSyntaxHelp);
            this.Controls.Add(this.cboUserFunction);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.ucDrawOptions1);
            this.Controls.Add(this.cmdCheckSyntax);
            this.Controls.Add(this.lblTherm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPlotFunction";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            //Load the StringCollection
            foreach (string s in Program.UserFunctionsPlot.list)
            {
                cboUserFunction.Items.Add(s);
            }
            // The last formula is put in as text even if it is not in the history list. Otherwise
            // the first history entry is selected, and an empty history leaves the box blank.
            if (Program.LastUserFunctionPlot != "")
            {
                cboUserFunction.Text = Program.LastUserFunctionPlot;
            }
            else
            {
                if (cboUserFunction.Items.Count > 0)
                    cboUserFunction.SelectedIndex = 0;
            }
        }

        protected override void OnControlRemoved(System.Windows.Forms.ControlEventArgs e)
        {
            // Runs on removal of any control, including during teardown, so the help window never
            // outlives the form's controls.
            if (DlgHelp != null)
            {
                DlgHelp.Dispose();
                DlgHelp = null;
            }
            base.OnControlRemoved(e);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Closing this dialog also disposes the help window, and a later syntax help click
            // creates a new one.
            if (DlgHelp != null)
            {
                DlgHelp.Dispose();
                DlgHelp = null;
            }
            base.OnClosing(e);
        }
        private void cmdOK_Click(System.Object sender, System.EventArgs e)
        {
            // Only a formula that parses is added to the history and remembered as the last one.
            if (!IsValid()) return;
            //Save the function
            Program.UserFunctionsPlot.AddFunction(cboUserFunction.Text);
            Program.LastUserFunctionPlot = cboUserFunction.Text;
            bOK = true;
            Close();
        }

        private bool IsValid()
        {
            if (!CheckSyntax())
            {
                cboUserFunction.Focus();
                return false;
            }
            return true;
        }
        public System.Drawing.Color GraphColor
        {
            get { return this.ucDrawOptions1.cbDrawColor.SelectedColor; }
            set 
            {
                try
                {
                    ucDrawOptions1.cbDrawColor.SelectedColor = value;
                }
                catch { }
            }
        }
        public bool CheckSyntax()
        {
            // The raw combo box text is assigned before parsing, so the parser keeps this
            // expression even when parsing fails.
            Parser.Expression = cboUserFunction.Text;
            try
            {
                Parser.Parse();
            } catch(System.Exception ex)
            {
                // The parser's exception message is shown as the error, and false is returned.
                Program.ErrMsgBox(ex.Message);
                return false;
            }
            return true;
        }
        private void cmdCheckSyntax_Click(System.Object sender, System.EventArgs e)
        {
            // CheckSyntax has already shown the error on failure, so here the box is only focused.
            if (CheckSyntax()) Program.InfoMsgBox("Syntax OK");
            else cboUserFunction.Focus();
        }

        private void cmdCancel_Click(System.Object sender, System.EventArgs e)
        {
            // The button's DialogResult.Cancel closes the form, and this handler only steps the
            // colour cycler back.
            Program.ColorCycler.StepBack();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_PlotFunction);
        }

        private void cmdSyntaxHelp_Click(object sender, EventArgs e)
        {
            // An existing window is shown again, owned by this form, if it is not visible, and
            // then focused, so repeated clicks never create a second window.
            if (DlgHelp != null)
            {
                if (!DlgHelp.Visible)
                {
                    DlgHelp.Show(this);
                }
                DlgHelp.Focus();
                return;
            }
            DlgHelp = new frmParamHelp();
            DlgHelp.Show(this);
        }
    }
}
