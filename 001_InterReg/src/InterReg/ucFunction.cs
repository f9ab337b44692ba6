/*
 * A user control for choosing the function to fit: either a predefined entry from a dropdown with
 * a polynomial degree, or a typed formula that a math parser checks. Outside the designer, OnLoad
 * creates the parser, registers the variables A to Z and a constant NP, all at zero, then fills
 * the dropdown and sets which controls are enabled. CheckSyntax and IsValid read Parser, so they
 * depend on OnLoad having run first. The syntax help window is created on first use, reused after
 * that, and disposed when a child control is removed or when the control is disposed.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace InterReg
{
    public partial class ucFunction : KS.VisualStyles.VistaControl
    {
       
        /// <summary>
        /// Stays null in design mode and until OnLoad runs.
        /// </summary>
        public Welriria.MathParser.MathParser Parser;
        /// <summary>
        /// Null until the first help click and again after it is disposed.
        /// </summary>
        private frmParamHelp DlgHelp;

        public ucFunction()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                Parser = new Welriria.MathParser.MathParser();
                // Numbers are parsed with the formatting culture, so the decimal separator in a
                // formula matches what the user types.
                Parser.CultureInfo = Thread.CurrentThread.CurrentCulture;
                // Registering all 26 letters lets a formula use any single letter; CheckSyntax
                // later treats X as the free variable and the other letters as parameters.
                for (char l = 'A'; l <= 'Z'; l++)
                {
                    Parser.SetVariable(l.ToString(), (InterReg.Real)0, null);
                }
                Parser.CreateConstant("NP", (InterReg.Real)0);

                // The dropdown must be filled first, because EnableControls reads its
                // SelectedIndex.
                FillUserFunctions();
                EnableControls();
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            // Removing any child control disposes the help window; the next help click then builds
            // a new one.
            if (DlgHelp!=null)
            {
                DlgHelp.Dispose();
                DlgHelp = null;

            }
            base.OnControlRemoved(e);
        }

        private void FillUserFunctions()
        {
            cboFunction.Items.Add(Properties.Resources.FUNC_Poly);
            // If the saved index is out of range, for example 2 when the list has one item, and
            // the setter throws, the catch falls back to 0.
            int iLastIndex = KS.Common.Strings.GetSafeInteger(Program.GetMySetting("LastPredefFuncIndex", "0"), 0);
            try
            {
                cboFunction.SelectedIndex = iLastIndex;
            }
            catch (Exception )
            {
                cboFunction.SelectedIndex = 0;
            }

        }

        private void radPreDefined_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void radUserDefined_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void EnableControls()
        {
            bool b = radUserDefined.Checked;
            cboFunction.Enabled = !b;
            lblPolynomDegree.Enabled = !b;
            // The degree box is enabled only in predefined mode with the polynomial entry, index
            // 0, selected.
            txtPolynomDegree.Enabled = !b && (cboFunction.SelectedIndex==0);
            cboUserFunction.Enabled = b;
            cmdSyntaxHelp.Enabled = b;
            cmdCheckSyntax.Enabled = b;

        }
        /// <summary>
        /// Shows the error itself and returns false on a parse failure or when no parameter is used.
        /// </summary>
        public bool CheckSyntax()
        {
            Parser.Expression = cboUserFunction.Text;
            try
            {
                Parser.Parse();
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                return false;
            }
            // check that at least one parameter is used
            int UsedCount = 0;
            // Counts the used variables other than X, ignoring case: "A*X+B" gives 2, while "X^2"
            // gives 0 and is rejected.
            string[] AllVars=Parser.GetVariables();
            foreach (string s in AllVars)
            {
                if (s.ToUpper() != "X" && Parser.IsVariableUsed(s)) UsedCount += 1;
            }
            if (UsedCount < 1)
            {
                Program.ErrMsgBox( Properties.Resources.FUNC01);
                return false;
            }
            
            return true;
            
        }
        public bool IsValid()
        {
            // check user defined formula syntax
            if (radUserDefined.Checked)
            {
                // Only the typed formula is checked; predefined mode always passes.
                if (!CheckSyntax())
                {
                    cboUserFunction.Focus();
                    return false;
                }
            }
            return true;
        }
        private void cmdCheckSyntax_Click(object sender, EventArgs e)
        {
            if (CheckSyntax()) Program.InfoMsgBox( "Syntax OK");
            else cboUserFunction.Focus();
        }

        private void cboFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void cmdSyntaxHelp_Click(object sender, EventArgs e)
        {
            // Reuses the existing window, showing it again if it was hidden, and then focuses it.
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


        private void cmdLibrary_Click(object sender, EventArgs e)
        {
            // User-defined mode is set before the library opens, so it stays set even if the
            // dialog is cancelled.
            radUserDefined.Checked = true;
            frmFuncLibrary dlg = new frmFuncLibrary();
            VisualStyleManager1.AddControl(dlg, true);
            dlg.ShowDialog(ParentForm);
            // The chosen term is copied only when the dialog reports OK, and the dialog is
            // disposed after its result has been read.
            if (dlg.bOK)
            {
                cboUserFunction.Text = dlg.Therm;
            }
            dlg.Dispose();
            dlg = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Also disposes the help window, which is not part of the designer container.
                if (DlgHelp!=null)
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
    }
}
