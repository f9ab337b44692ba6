using System;
using System.Drawing;
using System.Windows.Forms;

namespace KS.ErrorHandler
{
    /// <summary>
    /// Shows the report of an unhandled error in a read-only text box, whose text can be
    /// selected and copied (Ctrl+C or the context menu) for a bug report.
    /// </summary>
    public class GlobalErrorHandlerForm : Form
    {
        private TextBox txtError;
        private Button btnClose;

        public GlobalErrorHandlerForm()
        {
            txtError = new TextBox();
            txtError.Multiline = true;
            txtError.ReadOnly = true;
            txtError.ScrollBars = ScrollBars.Both;
            txtError.WordWrap = false;
            txtError.Dock = DockStyle.Fill;

            btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.Dock = DockStyle.Right;
            btnClose.DialogResult = DialogResult.OK;

            Panel pnlButtons = new Panel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 30;
            pnlButtons.Padding = new Padding(4);
            pnlButtons.Controls.Add(btnClose);

            Controls.Add(txtError);
            Controls.Add(pnlButtons);
            AcceptButton = btnClose;
            CancelButton = btnClose;
            Text = "Error";
            ClientSize = new Size(560, 360);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
        }

        /// <summary>
        /// The text of the report.
        /// </summary>
        public string ErrorMessage
        {
            get { return txtError.Text; }
            set { txtError.Text = value; }
        }
    }
}
