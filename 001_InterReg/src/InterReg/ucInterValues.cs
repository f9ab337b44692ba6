/*
 * Shows a read-only grid bound to the "InterpolatedValues" table of a DataSet and formats its X
 * and Y columns with two format strings. SetDataset rebinds the grid and SetStringFormats stores
 * new formats. Both, and the grid's binding-complete event, apply the stored formats through
 * ApplyColumns, so formats set before any data arrives still take effect once the columns exist.
 */
using System;
using System.Data;
using System.Windows.Forms;

using KS.VisualStyles;

namespace InterReg
{
    /// <summary>
    /// Wertetabelle: the InterpolatedValues table (X, Y) of the current plotter.
    /// </summary>
    public class ucInterValues : VistaControl
    {
        private System.ComponentModel.IContainer components = null;
        internal Janus.Windows.GridEX.GridEX grdValues;

        /// <summary>
        /// "g" is the general format, used until SetStringFormats replaces it.
        /// </summary>
        private string m_FormatX = "g";
        private string m_FormatY = "g";

        public ucInterValues()
        {
            InitializeComponent();
        }

        public void SetDataset(DataSet pDS)
        {
            // Unbinding first means a null DataSet leaves an empty grid instead of the previous
            // table.
            grdValues.DataSource = null;
            if (pDS == null)
                return;
            grdValues.DataSource = pDS.Tables["InterpolatedValues"];
            ApplyColumns();
        }

        public void SetStringFormats(string StringFormatX, string StringFormatY)
        {
            m_FormatX = StringFormatX;
            m_FormatY = StringFormatY;
            ApplyColumns();
        }

        private void ApplyColumns()
        {
            // Before a table is bound there is no X column; the stored formats then wait for the
            // next binding.
            if (!grdValues.Columns.Contains("X"))
                return;
            grdValues.Columns["X"].DefaultCellStyle.Format = m_FormatX;
            grdValues.Columns["Y"].DefaultCellStyle.Format = m_FormatY;
        }

        private void grdValues_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            ApplyColumns();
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
            this.grdValues = new Janus.Windows.GridEX.GridEX();
            this.SuspendLayout();
            // 
            // grdValues
            // 
            this.grdValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdValues.Name = "grdValues";
            this.grdValues.AllowAddNew = Janus.Windows.UI.InheritableBoolean.False;
            this.grdValues.AllowEdit = Janus.Windows.UI.InheritableBoolean.False;
            this.grdValues.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.grdValues_DataBindingComplete);
            // 
            // ucInterValues
            // 
            this.Controls.Add(this.grdValues);
            this.Name = "ucInterValues";
            this.Size = new System.Drawing.Size(250, 400);
            this.ResumeLayout(false);
        }
    }
}
