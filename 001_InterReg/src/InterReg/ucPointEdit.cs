/*
 * Shows and edits the points of one point list from a plotter's DataSet. SetDataset binds the grid
 * to a DataView over the Points table, sorted by X and filtered on the ListID chosen in the combo,
 * which RefreshPointListCombo fills from PointLists. New points come from the X and Y boxes,
 * through the Add button or Enter, into AddPoint: it checks the input, rejects an X already found,
 * calls HistorySetUndoPoint on the current plotter, adds the row and marks the plotter modified.
 * Grid edits and deletions call HistorySetUndoPoint through the grid events before the change, and
 * set Modified after an edit ends.
 */
using System;
using System.Data;
using System.Windows.Forms;

using KS.Common;
using KS.VisualStyles;

namespace InterReg
{
    /// <summary>
    /// Punkteditor: the points of the current point list in a table, and the list selector.
    /// </summary>
    public class ucPointEdit : VistaControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblList;
        internal Janus.Windows.EditControls.UIComboBox cboList;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.Label lblY;
        internal Janus.Windows.GridEX.EditControls.EditBox txtX;
        internal Janus.Windows.GridEX.EditControls.EditBox txtY;
        internal Janus.Windows.EditControls.UIButton cmdAdd;
        internal Janus.Windows.GridEX.GridEX grdPoints;

        /// <summary>
        /// Null until SetDataset; every method that reads the tables returns early while it is
        /// null.
        /// </summary>
        private DataSet m_DS = null;
        private DataView m_View = null;
        private string m_FormatX = "g";
        private string m_FormatY = "g";

        public ucPointEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the editor to the Points and PointLists tables of a plotter's DataSet.
        /// </summary>
        public void SetDataset(DataSet pDS)
        {
            m_DS = pDS;
            // The old binding and view are dropped first, so the CurrentListID setter reached
            // through RefreshPointListCombo finds m_View null and does not filter a view that is
            // being replaced.
            grdPoints.DataSource = null;
            m_View = null;
            RefreshPointListCombo();
            if (m_DS == null)
                return;
            m_View = new DataView(m_DS.Tables["Points"]);
            // Sorting by X lists the points in axis order, whatever order they were added in.
            m_View.Sort = "X";
            // The filter is set before binding, so the grid never shows the points of every list
            // at once.
            ApplyFilter();
            grdPoints.DataSource = m_View;
            // The grid only has its X and Y columns after binding, so the formats are applied
            // here.
            ApplyColumns();
        }

        /// <summary>
        /// ID of the point list selected in the list box; new points go to this list.
        /// </summary>
        public int CurrentListID
        {
            get
            {
                // SelectedValue is not an int when nothing is selected, as with an empty combo;
                // the getter then falls back to ID 1.
                if (cboList.SelectedValue is int)
                    return (int)cboList.SelectedValue;
                return 1;
            }
            set
            {
                // A list that is not (or no longer) there selects the first one.
                cboList.SelectedIndex = -1;
                foreach (Janus.Windows.EditControls.UIComboBoxItem item in cboList.Items)
                {
                    if (value.Equals(item.Value))
                        cboList.SelectedIndex = item.Index;
                }
                if (cboList.SelectedIndex < 0 && cboList.Items.Count > 0)
                    cboList.SelectedIndex = 0;
                ApplyFilter();
            }
        }

        public void RefreshPointListCombo()
        {
            // The ID is read before Clear removes the items and their selection; the setter then
            // selects it again, or the first list if that list is gone.
            int id = CurrentListID;
            cboList.Items.Clear();
            if (m_DS != null && m_DS.Tables.Contains("PointLists"))
            {
                foreach (DataRow row in m_DS.Tables["PointLists"].Rows)
                {
                    // A deleted row's fields cannot be read, so such lists are left out of the
                    // combo.
                    if (row.RowState != DataRowState.Deleted)
                        cboList.Items.Add(Strings.GetSafeString(row["ListName"]), (int)row["ID"]);
                }
            }
            CurrentListID = id;
        }

        public double MinX(int listID)
        {
            return ExtremeX("Min", listID);
        }

        public double MaxX(int listID)
        {
            return ExtremeX("Max", listID);
        }

        /// <summary>
        /// Smallest or largest X of a list; dates are given as their double value, 0 for an empty
        /// list.
        /// </summary>
        private double ExtremeX(string function, int listID)
        {
            if (m_DS == null)
                return 0;
            // For example, "Min(X)" with the filter "ListID=3" gives the smallest X of list 3, or
            // DBNull when that list has no rows.
            object o = m_DS.Tables["Points"].Compute(function + "(X)", "ListID=" + listID.ToString());
            if (o is DateTime)
                return clsDoubleConvert.Date2Double((DateTime)o);
            if (o == null || o == DBNull.Value)
                return 0;
            return Convert.ToDouble(o);
        }

        public void SetStringFormats(string StringFormatX, string StringFormatY)
        {
            m_FormatX = StringFormatX;
            m_FormatY = StringFormatY;
            ApplyColumns();
        }

        private void ApplyFilter()
        {
            if (m_View != null)
                m_View.RowFilter = "ListID=" + CurrentListID.ToString();
        }

        private void ApplyColumns()
        {
            // Before binding the grid has no columns, and DataBindingComplete calls this again
            // once they exist.
            if (!grdPoints.Columns.Contains("X"))
                return;
            grdPoints.Columns["X"].DefaultCellStyle.Format = m_FormatX;
            grdPoints.Columns["Y"].DefaultCellStyle.Format = m_FormatY;
            if (grdPoints.Columns.Contains("ListID"))
                grdPoints.Columns["ListID"].Visible = false;
        }

        /// <summary>
        /// Adds the typed point to the current list (a date for X on a date axis). A list holds one
        /// point per X.
        /// </summary>
        public void AddPoint()
        {
            if (m_DS == null)
                return;
            DataTable points = m_DS.Tables["Points"];
            // The type of the X column decides whether the X text must be a date or a number.
            bool dates = points.Columns["X"].DataType == typeof(DateTime);
            if (dates ? !Strings.IsDate(txtX.Text) : !Strings.IsNumeric(txtX.Text))
            {
                Program.ErrMsgBox(Properties.Resources.InvalidValue + ": X");
                txtX.Focus();
                return;
            }
            if (!Strings.IsNumeric(txtY.Text))
            {
                Program.ErrMsgBox(Properties.Resources.InvalidValue + ": Y");
                txtY.Focus();
                return;
            }
            DataRow row = points.NewRow();
            if (dates)
                row["X"] = Convert.ToDateTime(txtX.Text);
            else
                row["X"] = Convert.ToDouble(txtX.Text);
            row["Y"] = Convert.ToDouble(txtY.Text);
            // Rows.Find needs a primary key on Points, and the values are given in key column
            // order. This check runs before HistorySetUndoPoint, so a rejected point makes no undo
            // step.
            if (points.Rows.Find(new object[] { row["X"], row["ListID"] }) != null)
            {
                Program.ErrMsgBox(Properties.Resources.InvalidValue + ": X");
                txtX.Focus();
                return;
            }
            // The undo point is set before the row is added, so undoing returns to the list
            // without this point.
            Program.fMainForm.CurrentPlotter.HistorySetUndoPoint();
            points.Rows.Add(row);
            Program.fMainForm.CurrentPlotter.Modified = true;
            // The boxes are cleared and X gets the focus, so the next point can be typed at once.
            txtX.Text = "";
            txtY.Text = "";
            txtX.Focus();
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            AddPoint();
        }

        private void txtXY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                AddPoint();
                e.Handled = true;
                // Suppressing the key press keeps the Enter from reaching the text box after the
                // point is added.
                e.SuppressKeyPress = true;
            }
        }

        private void grdPoints_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            ApplyColumns();
        }

        private void cboList_SelectedValueChanged(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        /// <summary>
        /// Edits in the table are undone like edits with the mouse: the snapshot is taken before
        /// the edit starts.
        /// </summary>
        private void grdPoints_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The plotter can be null, so the undo point is only set when a plotter is there.
            if (Program.fMainForm.CurrentPlotter != null)
                Program.fMainForm.CurrentPlotter.HistorySetUndoPoint();
        }

        private void grdPoints_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (Program.fMainForm.CurrentPlotter != null)
                Program.fMainForm.CurrentPlotter.HistorySetUndoPoint();
        }

        private void grdPoints_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Modified is set only when the edit ends, not when it starts.
            if (Program.fMainForm.CurrentPlotter != null)
                Program.fMainForm.CurrentPlotter.Modified = true;
        }

        /// <summary>
        /// A value that does not fit (text in a number column, an X the list has already) is
        /// reported and the cell stays in edit.
        /// </summary>
        private void grdPoints_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Without this the grid would throw the exception; instead it is shown as a message.
            e.ThrowException = false;
            Program.ErrMsgBox(e.Exception.Message);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is added before pnlTop, so pnlTop is docked first at the top and the grid fills
        /// the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblList = new System.Windows.Forms.Label();
            this.cboList = new Janus.Windows.EditControls.UIComboBox();
            this.lblX = new System.Windows.Forms.Label();
            this.lblY = new System.Windows.Forms.Label();
            this.txtX = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtY = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmdAdd = new Janus.Windows.EditControls.UIButton();
            this.grdPoints = new Janus.Windows.GridEX.GridEX();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.cboList);
            this.pnlTop.Controls.Add(this.lblList);
            this.pnlTop.Controls.Add(this.lblX);
            this.pnlTop.Controls.Add(this.txtX);
            this.pnlTop.Controls.Add(this.lblY);
            this.pnlTop.Controls.Add(this.txtY);
            this.pnlTop.Controls.Add(this.cmdAdd);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(250, 58);
            // 
            // lblList
            // 
            this.lblList.Location = new System.Drawing.Point(3, 7);
            this.lblList.Name = "lblList";
            this.lblList.Size = new System.Drawing.Size(50, 18);
            this.lblList.Text = "List:";
            // 
            // cboList
            // 
            this.cboList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboList.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cboList.Location = new System.Drawing.Point(55, 4);
            this.cboList.Name = "cboList";
            this.cboList.Size = new System.Drawing.Size(190, 21);
            this.cboList.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cboList.SelectedValueChanged += new System.EventHandler(this.cboList_SelectedValueChanged);
            // 
            // lblX, txtX, lblY, txtY, cmdAdd: a new point of the current list
            // 
            this.lblX.Location = new System.Drawing.Point(3, 35);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(16, 18);
            this.lblX.Text = "X:";
            this.txtX.Location = new System.Drawing.Point(20, 32);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(90, 21);
            this.txtX.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.txtX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtXY_KeyDown);
            this.lblY.Location = new System.Drawing.Point(114, 35);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(16, 18);
            this.lblY.Text = "Y:";
            this.txtY.Location = new System.Drawing.Point(131, 32);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(70, 21);
            this.txtY.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.txtY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtXY_KeyDown);
            this.cmdAdd.Location = new System.Drawing.Point(205, 31);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(40, 23);
            this.cmdAdd.Text = "Add";
            this.cmdAdd.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // grdPoints
            // 
            this.grdPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPoints.Name = "grdPoints";
            this.grdPoints.AllowAddNew = Janus.Windows.UI.InheritableBoolean.False;
            this.grdPoints.AllowEdit = Janus.Windows.UI.InheritableBoolean.True;
            this.grdPoints.AllowUserToDeleteRows = true;
            this.grdPoints.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdPoints_CellBeginEdit);
            this.grdPoints.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdPoints_CellEndEdit);
            this.grdPoints.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.grdPoints_UserDeletingRow);
            this.grdPoints.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.grdPoints_DataBindingComplete);
            this.grdPoints.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grdPoints_DataError);
            // 
            // ucPointEdit
            // 
            this.Controls.Add(this.grdPoints);
            this.Controls.Add(this.pnlTop);
            this.Name = "ucPointEdit";
            this.Size = new System.Drawing.Size(250, 400);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
