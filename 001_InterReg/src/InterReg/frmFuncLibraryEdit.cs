/*
 * A dialog for editing one function-library entry. Pressing OK runs IsValid, which parses the
 * formula text. If parsing fails, the parser's message is shown and the dialog stays open; if it
 * succeeds, bOK is set and the form closes. Cancel closes through the form's CancelButton without
 * touching bOK, so the caller checks bOK after ShowDialog to decide whether to keep the entry.
 */
using System;
using System.Threading;

using KS.VisualStyles;

namespace InterReg
{
    /// <summary>
    /// Enters or edits one entry of the function library: title, formula and description. OK
    /// takes the entry only when the parser reads the formula.
    /// </summary>
    public class frmFuncLibraryEdit : VistaWindow
    {
        /// <summary>
        /// Set true only by OK with a formula the parser reads.
        /// </summary>
        public bool bOK;
        public bool bNew;

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblTherm;
        private System.Windows.Forms.Label lblDescription;
        internal Janus.Windows.GridEX.EditControls.EditBox txtTitle;
        internal Janus.Windows.GridEX.EditControls.EditBox txtTherm;
        internal Janus.Windows.GridEX.EditControls.EditBox txtDescription;
        private Janus.Windows.EditControls.UIButton cmdOK;
        private Janus.Windows.EditControls.UIButton cmdCancel;

        public frmFuncLibraryEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The formula is read as ucFunction reads it: parameters A to Z, the constant NP, numbers
        /// in the formatting culture.
        /// </summary>
        private bool IsValid()
        {
            Welriria.MathParser.MathParser Parser = new Welriria.MathParser.MathParser();
            // Every letter parameter is given 0 only so that its name resolves. Only Parse is
            // called, so the formula's syntax is checked but never evaluated.
            Parser.CultureInfo = Thread.CurrentThread.CurrentCulture;
            for (char l = 'A'; l <= 'Z'; l++)
                Parser.SetVariable(l.ToString(), (Real)0, null);
            Parser.CreateConstant("NP", (Real)0);
            Parser.Expression = txtTherm.Text;
            try
            {
                Parser.Parse();
            }
            catch (Exception ex)
            {
                // On failure bOK is left unset and focus goes back to the formula box, so the user
                // can correct the text and press OK again.
                Program.ErrMsgBox(ex.Message);
                txtTherm.Focus();
                return false;
            }
            return true;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (!IsValid())
                return;
            bOK = true;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblTherm = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtTitle = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtTherm = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtDescription = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // labels and boxes
            // 
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Size = new System.Drawing.Size(85, 20);
            this.lblTitle.Text = "Title:";
            this.txtTitle.Location = new System.Drawing.Point(100, 12);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(300, 22);
            this.txtTitle.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.lblTherm.Location = new System.Drawing.Point(12, 43);
            this.lblTherm.Size = new System.Drawing.Size(85, 20);
            this.lblTherm.Text = "Formula:";
            this.txtTherm.Location = new System.Drawing.Point(100, 40);
            this.txtTherm.Name = "txtTherm";
            this.txtTherm.Size = new System.Drawing.Size(300, 22);
            this.txtTherm.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.lblDescription.Location = new System.Drawing.Point(12, 71);
            this.lblDescription.Size = new System.Drawing.Size(85, 20);
            this.lblDescription.Text = "Description:";
            this.txtDescription.Location = new System.Drawing.Point(100, 68);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(300, 80);
            this.txtDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(244, 160);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 25);
            this.cmdOK.Text = "OK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(325, 160);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // frmFuncLibraryEdit
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(412, 197);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblTherm);
            this.Controls.Add(this.txtTherm);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFuncLibraryEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
