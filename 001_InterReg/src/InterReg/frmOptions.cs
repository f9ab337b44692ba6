/*
 * Edits four program settings. The constructor fills the boxes from Program and picks the language
 * entry from the stored GUILanguage value. OK parses the three number boxes before anything is
 * written. Only when all three parse are the values passed to Program's save methods, the language
 * stored, bOK set and the window closed. A caller reads bOK after the dialog ends to tell a
 * confirmed close from Cancel or the close box.
 */
using System;
using System.Windows.Forms;
using KS.Common;
using InterReg.Properties;

namespace InterReg
{
    /// <summary>
    /// Options: precision in bits, maximum iterations, rounding digits and the language of the
    /// user interface. OK saves them through Program, which clamps each value; the language
    /// ("", "de", "en" as Program.Main reads it) takes effect at the next start.
    /// </summary>
    public class frmOptions : KS.VisualStyles.VistaWindow
    {
        /// <summary>
        /// Set true only by a confirmed OK; Cancel and the window's close box leave it false.
        /// </summary>
        public bool bOK = false;

        private System.Windows.Forms.Label lblPrecision;
        private System.Windows.Forms.Label lblMaxIter;
        private System.Windows.Forms.Label lblRoundResults;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.Label lblLanguageNote;
        internal Janus.Windows.GridEX.EditControls.EditBox txtPrecision;
        internal Janus.Windows.GridEX.EditControls.EditBox txtMaxIter;
        internal Janus.Windows.GridEX.EditControls.EditBox txtRoundResults;
        internal Janus.Windows.EditControls.UIComboBox cboLanguage;
        private Janus.Windows.EditControls.UIButton cmdHelp;
        private Janus.Windows.EditControls.UIButton cmdOK;
        private Janus.Windows.EditControls.UIButton cmdCancel;

        public frmOptions()
        {
            InitializeComponent();

            txtPrecision.Text = Program.Precision.ToString();
            txtMaxIter.Text = Program.MaxIter.ToString();
            txtRoundResults.Text = Program.RoundResultsDigits.ToString();
            // Any other stored value means automatic, as in Program.Main.
            string strCulture = Strings.GetSafeString(Program.GetMySetting("GUILanguage", ""));
            // Index 0 is Automatic, 1 Deutsch and 2 English, in the order InitializeComponent adds
            // the items; a stored "fr", for example, selects 0.
            cboLanguage.SelectedIndex = strCulture == "de" ? 1 : strCulture == "en" ? 2 : 0;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            int iPrecision, iMaxIter, iRound;
            // The checks run in order and the first failure returns, so nothing is saved unless
            // all three parse; "abc" in the precision box stops before the iteration box is read.
            if (!IsWholeNumber(txtPrecision, lblPrecision, out iPrecision)) return;
            if (!IsWholeNumber(txtMaxIter, lblMaxIter, out iMaxIter)) return;
            if (!IsWholeNumber(txtRoundResults, lblRoundResults, out iRound)) return;

            Program.SavePrecision(iPrecision);
            Program.SaveMaxIter(iMaxIter);
            Program.SaveRoundResults(iRound);
            // SelectedValue is the value given with each item ("", "de" or "en"), not its caption.
            Program.SaveMySetting("GUILanguage", (string)cboLanguage.SelectedValue);
            bOK = true;
            this.Close();
        }

        /// <summary>
        /// A box that does not hold a whole number is refused with a message and gets the focus.
        /// </summary>
        private bool IsWholeNumber(TextBox txt, Label lbl, out int value)
        {
            if (!int.TryParse(txt.Text.Trim(), out value))
            {
                Program.ErrMsgBox(Resources.InvalidValue + ": " + lbl.Text.TrimEnd(':'));
                txt.Focus();
                return false;
            }
            return true;
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_Options);
        }

        private void InitializeComponent()
        {
            this.lblPrecision = new System.Windows.Forms.Label();
            this.lblMaxIter = new System.Windows.Forms.Label();
            this.lblRoundResults = new System.Windows.Forms.Label();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.lblLanguageNote = new System.Windows.Forms.Label();
            this.txtPrecision = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtMaxIter = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtRoundResults = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cboLanguage = new Janus.Windows.EditControls.UIComboBox();
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // lblPrecision
            // 
            this.lblPrecision.BackColor = System.Drawing.Color.Transparent;
            this.lblPrecision.Location = new System.Drawing.Point(12, 18);
            this.lblPrecision.Name = "lblPrecision";
            this.lblPrecision.Size = new System.Drawing.Size(190, 18);
            this.lblPrecision.Text = Resources.Precision + " (Bits, 32 - 4096):";
            // 
            // txtPrecision
            // 
            this.txtPrecision.Location = new System.Drawing.Point(210, 15);
            this.txtPrecision.Name = "txtPrecision";
            this.txtPrecision.Size = new System.Drawing.Size(130, 22);
            this.txtPrecision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrecision.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // lblMaxIter
            // 
            this.lblMaxIter.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxIter.Location = new System.Drawing.Point(12, 48);
            this.lblMaxIter.Name = "lblMaxIter";
            this.lblMaxIter.Size = new System.Drawing.Size(190, 18);
            this.lblMaxIter.Text = "Max. iterations (10 - 1000000):";
            // 
            // txtMaxIter
            // 
            this.txtMaxIter.Location = new System.Drawing.Point(210, 45);
            this.txtMaxIter.Name = "txtMaxIter";
            this.txtMaxIter.Size = new System.Drawing.Size(130, 22);
            this.txtMaxIter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxIter.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // lblRoundResults
            // 
            this.lblRoundResults.BackColor = System.Drawing.Color.Transparent;
            this.lblRoundResults.Location = new System.Drawing.Point(12, 78);
            this.lblRoundResults.Name = "lblRoundResults";
            this.lblRoundResults.Size = new System.Drawing.Size(190, 18);
            this.lblRoundResults.Text = "Round results to digits:";
            // 
            // txtRoundResults
            // 
            this.txtRoundResults.Location = new System.Drawing.Point(210, 75);
            this.txtRoundResults.Name = "txtRoundResults";
            this.txtRoundResults.Size = new System.Drawing.Size(130, 22);
            this.txtRoundResults.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRoundResults.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // lblLanguage
            // 
            this.lblLanguage.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguage.Location = new System.Drawing.Point(12, 108);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(190, 18);
            this.lblLanguage.Text = "Language:";
            // 
            // cboLanguage
            // 
            this.cboLanguage.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cboLanguage.Items.Add("Automatic", "");
            this.cboLanguage.Items.Add("Deutsch", "de");
            this.cboLanguage.Items.Add("English", "en");
            this.cboLanguage.Location = new System.Drawing.Point(210, 105);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(130, 22);
            this.cboLanguage.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // lblLanguageNote
            // 
            this.lblLanguageNote.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguageNote.Location = new System.Drawing.Point(12, 135);
            this.lblLanguageNote.Name = "lblLanguageNote";
            this.lblLanguageNote.Size = new System.Drawing.Size(328, 18);
            this.lblLanguageNote.Text = "The language takes effect at the next start.";
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(12, 170);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(80, 25);
            this.cmdHelp.Text = "Help";
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(174, 170);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 25);
            this.cmdOK.Text = "OK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(260, 170);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(80, 25);
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // frmOptions
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(352, 207);
            this.Controls.Add(this.lblPrecision);
            this.Controls.Add(this.txtPrecision);
            this.Controls.Add(this.lblMaxIter);
            this.Controls.Add(this.txtMaxIter);
            this.Controls.Add(this.lblRoundResults);
            this.Controls.Add(this.txtRoundResults);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cboLanguage);
            this.Controls.Add(this.lblLanguageNote);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
        }
    }
}
