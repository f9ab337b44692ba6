/*
 * Computes F(x) of one graph for an x typed by the user, started by the = button or by Enter in
 * the x box. When no graph is set, the current graph of the main form's list is taken at the
 * moment of evaluation. Setting a graph shows its description and clears the old result. The x
 * text is read as a date on a date axis and otherwise as a number in the current culture. The
 * result is written with MPHelpers.RealToString, and every failure ends in an error box with the
 * result left empty.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using KS.Common;
using KS.VisualStyles;
using InterReg.Properties;

namespace InterReg
{
    /// <summary>
    /// Auswerter: gives F(x) of a graph for a typed x (a date on a date axis).
    /// </summary>
    public class ucEvaluator : VistaControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblGraph;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.Label lblY;
        internal Janus.Windows.GridEX.EditControls.EditBox txtX;
        internal Janus.Windows.GridEX.EditControls.EditBox txtY;
        private Janus.Windows.EditControls.UIButton cmdEvaluate;

        private GraphBase m_Graph = null;

        public ucEvaluator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The graph evaluated; without one the current row of the graph list is taken.
        /// </summary>
        public GraphBase graph
        {
            get { return m_Graph; }
            set
            {
                m_Graph = value;
                lblGraph.Text = (value == null) ? "" : value.GraphDescription;
                txtY.Text = "";
            }
        }

        public void Reset()
        {
            graph = null;
            txtX.Text = "";
            txtY.Text = "";
        }

        public void Evaluate()
        {
            // A graph taken here stays set for later evaluations until Reset or the property
            // clears it.
            if (m_Graph == null)
                graph = Program.fMainForm.ucGraphList1.CurrentGraph();
            txtY.Text = "";
            // Empty x text, or still no graph, returns silently with the result box empty.
            if (m_Graph == null || txtX.Text.Trim() == "")
                return;
            if (!m_Graph.CanEvaluate)
            {
                Program.ErrMsgBox(string.Format(Resources.EVAL01, m_Graph.GraphDescription));
                return;
            }
            try
            {
                Real x;
                // Convert.ToDateTime reads the text in the current culture and throws on text it
                // cannot read. That error, like the FormatException below, is reported by the
                // catch. The date becomes a number through clsDoubleConvert.Date2Double.
                if (m_Graph.XAxisDataType == AxisDataTypes.axDateTime)
                    x = clsDoubleConvert.Date2Double(Convert.ToDateTime(txtX.Text));
                else if (Strings.IsNumeric(txtX.Text))
                    x = Real.Parse(txtX.Text.Trim(), CultureInfo.CurrentCulture);
                else
                    throw new FormatException(Resources.InvalidValue + ": X");
                txtY.Text = MPHelpers.RealToString(m_Graph.FX(x));
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(string.Format(Resources.EVAL01, ex.Message));
            }
        }

        private void cmdEvaluate_Click(object sender, EventArgs e)
        {
            Evaluate();
        }

        private void txtX_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Evaluate();
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblGraph = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.lblY = new System.Windows.Forms.Label();
            this.txtX = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtY = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmdEvaluate = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // lblGraph
            // 
            this.lblGraph.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGraph.Location = new System.Drawing.Point(6, 8);
            this.lblGraph.Name = "lblGraph";
            this.lblGraph.Size = new System.Drawing.Size(238, 32);
            // 
            // lblX
            // 
            this.lblX.Location = new System.Drawing.Point(6, 47);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(40, 18);
            this.lblX.Text = "X:";
            // 
            // txtX
            // 
            this.txtX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtX.Location = new System.Drawing.Point(48, 44);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(156, 21);
            this.txtX.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.txtX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtX_KeyDown);
            // 
            // cmdEvaluate
            // 
            this.cmdEvaluate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEvaluate.Location = new System.Drawing.Point(208, 43);
            this.cmdEvaluate.Name = "cmdEvaluate";
            this.cmdEvaluate.Size = new System.Drawing.Size(36, 23);
            this.cmdEvaluate.Text = "=";
            this.cmdEvaluate.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdEvaluate.Click += new System.EventHandler(this.cmdEvaluate_Click);
            // 
            // lblY
            // 
            this.lblY.Location = new System.Drawing.Point(6, 77);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(40, 18);
            this.lblY.Text = "F(X):";
            // 
            // txtY
            // 
            this.txtY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtY.Location = new System.Drawing.Point(48, 74);
            this.txtY.Name = "txtY";
            this.txtY.ReadOnly = true;
            this.txtY.Size = new System.Drawing.Size(196, 21);
            this.txtY.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // ucEvaluator
            // 
            this.Controls.Add(this.lblGraph);
            this.Controls.Add(this.lblX);
            this.Controls.Add(this.txtX);
            this.Controls.Add(this.cmdEvaluate);
            this.Controls.Add(this.lblY);
            this.Controls.Add(this.txtY);
            this.Name = "ucEvaluator";
            this.Size = new System.Drawing.Size(250, 110);
            this.ResumeLayout(false);
        }
    }
}
