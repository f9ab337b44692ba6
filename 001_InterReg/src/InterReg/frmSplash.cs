/*
 * Shows a borderless picture with the title and the assembly version plus Program.VersionZusatz.
 * Showing it returns only after the picture has painted or after the wait times out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InterReg
{
    /// <summary>
    /// Startbild, shown by Program.Main while frmMain is built.
    /// </summary>
    public class frmSplash : KS.VisualStyles.VistaWindow
    {
        private System.Windows.Forms.PictureBox picSplash;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblVersion;
        /// <summary>
        /// Set by the picture's Paint handler; ends the wait loop in SetVisibleCore.
        /// </summary>
        private bool bPainted = false;

        public frmSplash()
        {
            InitializeComponent();
            lblTitle.Text = Program.DialogTitleLong;
            lblVersion.Text = typeof(frmSplash).Assembly.GetName().Version.ToString() + Program.VersionZusatz;
        }

        /// <summary>
        /// No message loop runs yet while Program.Main builds frmMain, and under Mono the window is
        /// mapped later, so Update alone paints nothing: messages are handled here until the
        /// picture has been painted (at most half a second).
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            // Fifty rounds of 10 ms give the half-second cap; hiding (value false) skips the loop.
            for (int i = 0; value && !bPainted && i < 50; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private void picSplash_Paint(object sender, PaintEventArgs e)
        {
            bPainted = true;
        }

        private void InitializeComponent()
        {
            this.picSplash = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picSplash)).BeginInit();
            this.SuspendLayout();
            // 
            // picSplash
            // 
            this.picSplash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picSplash.Image = Properties.Resources.interreg_splash;
            this.picSplash.Name = "picSplash";
            this.picSplash.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSplash.Paint += new System.Windows.Forms.PaintEventHandler(this.picSplash_Paint);
            this.picSplash.Controls.Add(this.lblTitle);
            this.picSplash.Controls.Add(this.lblVersion);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(20, 110);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(440, 60);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Location = new System.Drawing.Point(20, 250);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(440, 20);
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSplash
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 300);
            this.Controls.Add(this.picSplash);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Program.DialogTitle;
            ((System.ComponentModel.ISupportInitialize)(this.picSplash)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
