/*
 * Fills in the about dialog when it loads: the version label comes from the program assembly's
 * version, the license label from the program's license state, and a scrolling credits box is
 * filled with text items and then started. Clicking the link label opens its own text as a URL,
 * and Dispose releases the designer's component container.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace InterReg
{
    public partial class frmAbout : KS.VisualStyles.VistaWindow
    {
        public frmAbout()
        {
            InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            Assembly assembly = typeof(Program).Assembly;
            Version v = assembly.GetName().Version;
            string vs = v.Major + "." + v.Minor + "." + v.Build;
            if (v.Revision > 0) vs += " - Revision " + v.Revision;
            lblVersion.Text = "Version " + vs;
            if (Program.bLicensed)
            {
                // Licensed copies keep the label's resource text and append the user name to it.
                lblLicense.Text += " " + Program.LicUser;
            }
            else
            {
                // Demo copies replace the whole label text; the DaysLeft resource is a format
                // string that receives the remaining day count.
                lblLicense.Text = "Demo Version, " + string.Format(Properties.Resources.DaysLeft, modLicense.DaysLeft());
            }
           
            // Starts the list with an empty text item, ahead of the first separator.
            string s = "";
            scrollingBox1.Items.Add(new ScrollingBox.ScrollingBoxText(s));
            s = "*******\r\n\r\n";
            scrollingBox1.Items.Add(new ScrollingBox.ScrollingBoxText(s));
            s = "Special thanks and respect to Mr. John Miller and Mr. Peter Smith. Their great work on the ALGLIB.NET project made this software possible.";
            scrollingBox1.Items.Add(new ScrollingBox.ScrollingBoxText(s));
            s = "\r\n\r\n*******\r\n\r\n";
            scrollingBox1.Items.Add(new ScrollingBox.ScrollingBoxText(s));
            s = "This software uses MPFR, a free C library for multiple-precision floating-point computations with correct rounding, Licensed under LGPL, http://mpfr.org/";
            scrollingBox1.Items.Add(new ScrollingBox.ScrollingBoxText(s));
            s = "\r\n\r\n*******\r\n\r\n";
            scrollingBox1.Items.Add(new ScrollingBox.ScrollingBoxText(s));
            s = "THIS SOFTWARE IS PROVIDED BY THE COPYRIGHT HOLDERS AND CONTRIBUTORS \"AS IS\" AND ANY "+
"EXPRESS OR IMPLIED WARRANTIES, INCLUDING, BUT NOT LIMITED TO, THE IMPLIED WARRANTIES OF" +
" MERCHANTABILITY AND FITNESS FOR A PARTICULAR PURPOSE ARE DISCLAIMED. IN NO EVENT SHALL" +
" THE COPYRIGHT OWNER OR CONTRIBUTORS BE LIABLE FOR ANY DIRECT, INDIRECT, INCIDENTAL," +
" SPECIAL, EXEMPLARY, OR CONSEQUENTIAL DAMAGES (INCLUDING, BUT NOT LIMITED TO, PROCUREMENT" +
" OF SUBSTITUTE GOODS OR SERVICES; LOSS OF USE, DATA, OR PROFITS; OR BUSINESS INTERRUPTION)" +
" HOWEVER CAUSED AND ON ANY THEORY OF LIABILITY, WHETHER IN CONTRACT, STRICT LIABILITY, OR" +
" TORT (INCLUDING NEGLIGENCE OR OTHERWISE) ARISING IN ANY WAY OUT OF THE USE OF THIS" +
" SOFTWARE, EVEN IF ADVISED OF THE POSSIBILITY OF SUCH DAMAGE.";
            scrollingBox1.Items.Add(new ScrollingBox.ScrollingBoxText(s));
            // Trailing blank lines leave empty space after the disclaimer at the end of the list.
            s = "\r\n\r\n\r\n\r\n";
            scrollingBox1.Items.Add(new ScrollingBox.ScrollingBoxText(s));
            // These settings replace the designer's Near alignment and speed of 25, and Start runs
            // only after every item and setting is in place.
            scrollingBox1.Alignment = StringAlignment.Center;
            scrollingBox1.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            scrollingBox1.Speed = 50;
            scrollingBox1.Start();
        }

        private void lblKSURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The displayed text itself is passed on, so the label must show a complete URL.
            Program.OpenURL(lblKSURL.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
