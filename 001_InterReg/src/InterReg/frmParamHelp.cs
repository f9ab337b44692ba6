/*
 * Builds a fixed help text once, in the constructor, and shows it in a read-only monospaced text
 * box. The function list is read from StandardLib.Functions at that moment and sorted, so
 * functions registered there appear without changes here. A close by the user becomes a hide, so
 * the same instance keeps its text and can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Welriria.MathParser;

namespace InterReg
{
    /// <summary>
    /// Syntax help for formulas, shown modeless beside frmPlotFunction and ucFunction: the
    /// operators, the functions of the parser, the constant PI, the parameters A to Z, X and NP.
    /// Closing only hides the window, so that its owner can show it again.
    /// </summary>
    public class frmParamHelp : KS.VisualStyles.VistaWindow
    {
        internal System.Windows.Forms.TextBox txtHelp;

        public frmParamHelp()
        {
            InitializeComponent();
            txtHelp.Text = HelpText();
        }

        private static string HelpText()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Operators");
            sb.AppendLine("  +  -  *  /     add, subtract, multiply, divide");
            sb.AppendLine("  ^              power, e.g. X^2 or 2^-X");
            sb.AppendLine("  -X             negative value");
            sb.AppendLine("  <  >  =  <>  <=  >=   comparison: 1 if true, else 0");
            sb.AppendLine("  ( )  [ ]  { }  brackets");
            sb.AppendLine();
            sb.AppendLine("Functions (arguments separated by ';')");
            List<string> names = new List<string>(StandardLib.Functions.Keys);
            // An ordinal sort compares character codes, so the order does not depend on the user's
            // culture.
            names.Sort(StringComparer.Ordinal);
            foreach (string name in names)
            {
                // A function reporting two parameters is listed as name(a; b); any other count,
                // including zero or three, is shown as name(a).
                sb.AppendLine("  " + name + (StandardLib.Functions[name].GetNumberOfParams() == 2 ? "(a; b)" : "(a)"));
            }
            sb.AppendLine();
            sb.AppendLine("Constant");
            sb.AppendLine("  PI             3.14159...");
            sb.AppendLine();
            sb.AppendLine("Variables");
            sb.AppendLine("  X              the independent variable");
            sb.AppendLine("  A ... Z        parameters fitted by the regression");
            sb.AppendLine("  NP             number of points of the list (regression)");
            sb.AppendLine();
            sb.AppendLine("Numbers take '.' or the decimal separator of your language,");
            sb.AppendLine("e.g. A*EXP(-B*X) + C or 3.5*SIN(X)^2");
            return sb.ToString();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user close is cancelled; other reasons, such as the owner closing or the
            // application exiting, pass through so the form can really close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.txtHelp = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtHelp
            // 
            this.txtHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHelp.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.txtHelp.Multiline = true;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.ReadOnly = true;
            this.txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHelp.TabStop = false;
            // 
            // frmParamHelp
            // 
            this.ClientSize = new System.Drawing.Size(440, 480);
            this.Controls.Add(this.txtHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmParamHelp";
            this.ShowInTaskbar = false;
            this.Text = "Syntax Help";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
