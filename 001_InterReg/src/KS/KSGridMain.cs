using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.UI;

namespace KS.GridMain
{
    /// <summary>
    /// A Janus grid (GRD) bound to a table of a DataSet, with a title, a toolbar for new, delete
    /// and search, and a confirmation before rows are deleted.
    /// </summary>
    public class KSGridMain : UserControl
    {
        #region Variables

        public delegate void RowChangeEventHandler(int LastRow);
        public delegate void NewRecordEventHandler();
        public delegate void AfterDeleteEventHandler();
        public delegate void CustomDeleteConfirmEventHandler(ref DialogResult Result);

        /// <summary>Raised when the current row changes; LastRow is the row before.</summary>
        public event RowChangeEventHandler RowChange;
        /// <summary>Raised when the user asks for a new record; the host adds it.</summary>
        public event NewRecordEventHandler NewRecord;
        public event AfterDeleteEventHandler AfterDelete;
        /// <summary>With bCustomDelete the host confirms a deletion here; only Yes deletes.</summary>
        public event CustomDeleteConfirmEventHandler CustomDeleteConfirm;

        public GridEX GRD;
        public ToolStrip ToolBar1;
        private Label lblTitle;
        private ToolStripButton cmdNew;
        private ToolStripButton cmdDelete;

        private int iLastRow = -1;
        private string strSearch = "";
        private string strTitle = "";
        private string strTitle2 = "";
        private string strTitle3 = "";

        public bool bCustomDelete = false;
        public string DialogTitle = "";

        // Settings of the designer for copy, export, print, layout file and database sources,
        // which the program does not use.
        public bool AllowCopy { get; set; }
        public bool AllowExport { get; set; }
        public bool AllowPrint { get; set; }
        public bool SelectionToolbarVisible { get; set; }
        public string IniFilename { get; set; }
        public int MaxRecords { get; set; }
        public bool MaxRecordsVisible { get; set; }
        public OdbcConnection ODBCConn { get; set; }
        public OleDbConnection OLEDBConn { get; set; }
        public SqlConnection SQLConn { get; set; }

        #endregion

        #region Implementation

        public KSGridMain()
        {
            GRD = new GridEX();
            GRD.Dock = DockStyle.Fill;
            GRD.CurrentCellChanged += new EventHandler(GRD_CurrentCellChanged);
            GRD.DeletingRecords += new System.ComponentModel.CancelEventHandler(GRD_DeletingRecords);
            GRD.RecordsDeleted += new EventHandler(GRD_RecordsDeleted);
            GRD.KeyDown += new KeyEventHandler(GRD_KeyDown);

            ToolBar1 = new ToolStrip();
            ToolBar1.Dock = DockStyle.Top;
            cmdNew = new ToolStripButton("New", null, delegate { OnNewRecord(); });
            cmdDelete = new ToolStripButton("Delete", null, delegate { GRD.Delete(); });
            ToolBar1.Items.Add(cmdNew);
            ToolBar1.Items.Add(cmdDelete);
            ToolBar1.Items.Add(new ToolStripSeparator());
            ToolBar1.Items.Add(new ToolStripButton("Search", null, delegate { SearchRecord(); }));
            ToolBar1.Items.Add(new ToolStripButton("Search next", null, delegate { SearchRecordMore(); }));

            lblTitle = new Label();
            lblTitle.Dock = DockStyle.Top;
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font(Font, FontStyle.Bold);

            // Docking runs from the last added control: the title on top, the toolbar below it.
            Controls.Add(GRD);
            Controls.Add(ToolBar1);
            Controls.Add(lblTitle);
        }

        public bool AllowAddNew
        {
            get { return cmdNew.Enabled; }
            set { cmdNew.Enabled = value; }
        }

        public bool AllowDelete
        {
            get { return cmdDelete.Enabled; }
            set { cmdDelete.Enabled = value; }
        }

        /// <summary>Whether the cells can be edited in the grid.</summary>
        public bool AllowEdit
        {
            get { return GRD.AllowEdit != InheritableBoolean.False; }
            set { GRD.AllowEdit = value ? InheritableBoolean.True : InheritableBoolean.False; }
        }

        public string Title
        {
            get { return strTitle; }
            set { strTitle = value; ShowTitle(); }
        }

        public string Title2
        {
            get { return strTitle2; }
            set { strTitle2 = value; ShowTitle(); }
        }

        public string Title3
        {
            get { return strTitle3; }
            set { strTitle3 = value; ShowTitle(); }
        }

        public bool TitleVisible
        {
            get { return lblTitle.Visible; }
            set { lblTitle.Visible = value; }
        }

        private void ShowTitle()
        {
            string s = strTitle;
            foreach (string t in new string[] { strTitle2, strTitle3 })
            {
                if (!string.IsNullOrEmpty(t))
                    s += (string.IsNullOrEmpty(s) ? "" : Environment.NewLine) + t;
            }
            lblTitle.Text = s;
        }

        /// <summary>
        /// Binds the grid to the table; afterwards GRD.Tables[table] has its columns, and the rows
        /// follow the table.
        /// </summary>
        public void SetDataset(DataSet ds, string table)
        {
            GRD.DataMember = "";
            GRD.DataSource = ds.Tables[table];
            CheckRowChange();
        }

        /// <summary>Unbinds the grid, which leaves it empty.</summary>
        public void ClearGrid()
        {
            GRD.DataSource = null;
            GRD.DataMember = "";
            CheckRowChange();
        }

        /// <summary>The value of the column in the current row; null without a current row.</summary>
        public object CurrentValue(string column)
        {
            GridEXRow row = GRD.CurrentRow;
            if (row == null)
                return null;
            return row.Cells[column].Value;
        }

        /// <summary>Whole rows are selected, one at a time, without row headers.</summary>
        public void SetSelectable()
        {
            GRD.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GRD.MultiSelect = false;
            GRD.RowHeadersVisible = false;
        }

        /// <summary>Asks for a text and goes to the first row after the current one that contains it.</summary>
        public void SearchRecord()
        {
            string s = AskSearchText();
            if (s == null)
                return;
            strSearch = s;
            SearchRecordMore();
        }

        /// <summary>Goes to the next row that contains the last search text, starting again at the top.</summary>
        public void SearchRecordMore()
        {
            if (strSearch == "")
            {
                SearchRecord();
                return;
            }
            int n = GRD.RowCount;
            for (int i = 1; i <= n; i++)
            {
                int r = (Math.Max(GRD.Row, -1) + i) % n;
                if (RowContains(GRD.Rows[r], strSearch))
                {
                    GRD.Row = r;
                    return;
                }
            }
            MessageBox.Show("\"" + strSearch + "\" was not found.", DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private static bool RowContains(DataGridViewRow row, string s)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.Visible && cell.Value != null && cell.Value.ToString().IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    return true;
            }
            return false;
        }

        private string AskSearchText()
        {
            using (Form f = new Form())
            {
                TextBox txt = new TextBox();
                Button cmdOK = new Button();
                Button cmdCancel = new Button();
                txt.Text = strSearch;
                txt.SetBounds(8, 8, 260, 20);
                cmdOK.Text = "OK";
                cmdOK.DialogResult = DialogResult.OK;
                cmdOK.SetBounds(112, 36, 75, 23);
                cmdCancel.Text = "Cancel";
                cmdCancel.DialogResult = DialogResult.Cancel;
                cmdCancel.SetBounds(193, 36, 75, 23);
                f.Controls.AddRange(new Control[] { txt, cmdOK, cmdCancel });
                f.Text = "Search";
                f.ClientSize = new Size(276, 67);
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.MaximizeBox = false;
                f.MinimizeBox = false;
                f.ShowInTaskbar = false;
                f.StartPosition = FormStartPosition.CenterParent;
                f.AcceptButton = cmdOK;
                f.CancelButton = cmdCancel;
                if (f.ShowDialog(this) != DialogResult.OK || txt.Text == "")
                    return null;
                return txt.Text;
            }
        }

        private void OnNewRecord()
        {
            if (AllowAddNew && NewRecord != null)
                NewRecord();
        }

        private void CheckRowChange()
        {
            int r = GRD.Row;
            if (r == iLastRow)
                return;
            int last = iLastRow;
            iLastRow = r;
            if (RowChange != null)
                RowChange(last);
        }

        #endregion

        #region Event Handlers

        private void GRD_CurrentCellChanged(object sender, EventArgs e)
        {
            CheckRowChange();
        }

        /// <summary>
        /// Every deletion, also GRD.Delete() called by the host, is confirmed first: by the host
        /// through CustomDeleteConfirm when bCustomDelete is set, else by a question here.
        /// </summary>
        private void GRD_DeletingRecords(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DialogResult Result = DialogResult.No;
            if (bCustomDelete)
            {
                if (CustomDeleteConfirm != null)
                    CustomDeleteConfirm(ref Result);
            }
            else
            {
                Result = MessageBox.Show("Delete the selected records?", DialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            e.Cancel = Result != DialogResult.Yes;
        }

        private void GRD_RecordsDeleted(object sender, EventArgs e)
        {
            if (AfterDelete != null)
                AfterDelete();
            CheckRowChange();
        }

        private void GRD_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
                OnNewRecord();
            else if (e.KeyCode == Keys.Delete && AllowDelete)
                GRD.Delete();
            else if (e.KeyCode == Keys.F && e.Control)
                SearchRecord();
            else if (e.KeyCode == Keys.F3)
                SearchRecordMore();
            else
                return;
            e.Handled = true;
        }

        #endregion
    }
}
