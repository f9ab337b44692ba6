/*
 * Handles the project files of the main window's plotters and the import of points from delimited
 * text. ProjectFiles maps each plotter to its file. SaveProject asks for a name only when the map
 * has no entry or Save As was chosen. SaveProjectFile and OpenProject update the map, the project
 * directory and the recent list only on success. AskSaveProject guards new, open, recent file and
 * closing, and its false result stops that action. Import asks for the file first, then for the
 * options, and ImportPoints turns those options into a clsTextImport setup before adding a new
 * point list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Janus.Windows.UI.CommandBars;
using VALSANO.UniversalDB;
using InterReg.Properties;

namespace InterReg
{
    /// <summary>
    /// Projects (new, open, save, save as, recent files) and the import of points from a text
    /// file. A project holds the plotter of the current tab.
    /// </summary>
    public partial class frmMain
    {
        #region Variables

        private UICommand mnuNewProject;
        private UICommand mnuOpenProject;
        private UICommand mnuSaveProject;
        private UICommand mnuSaveProjectAs;
        private UICommand mnuImport;

        /// <summary>
        /// The file each plotter was last opened from or saved to.
        /// </summary>
        private Dictionary<ucPlotter, string> ProjectFiles = new Dictionary<ucPlotter, string>();

        #endregion

        #region Implementation

        /// <summary>
        /// Puts the project commands and Import on top of the File menu; the recent files of
        /// clsMRU open through the command manager's CommandClick.
        /// </summary>
        private void InitProjectCommands()
        {
            mnuNewProject = new UICommand("mnuNewProject", "&New project");
            mnuOpenProject = new UICommand("mnuOpenProject", "&Open project...");
            mnuSaveProject = new UICommand("mnuSaveProject", "&Save project");
            mnuSaveProjectAs = new UICommand("mnuSaveProjectAs", "Save project &as...");
            mnuImport = new UICommand("mnuImport", "&Import points...");
            mnuNewProject.Click += new CommandEventHandler(mnuNewProject_Click);
            mnuOpenProject.Click += new CommandEventHandler(mnuOpenProject_Click);
            mnuSaveProject.Click += new CommandEventHandler(mnuSaveProject_Click);
            mnuSaveProjectAs.Click += new CommandEventHandler(mnuSaveProjectAs_Click);
            mnuImport.Click += new CommandEventHandler(mnuImport_Click);
            UICommand[] commands = { mnuNewProject, mnuOpenProject, mnuSaveProject, mnuSaveProjectAs,
                new UICommand("Separator", "", CommandType.Separator), mnuImport, new UICommand("Separator", "", CommandType.Separator) };
            // Inserting at i = 0, 1, 2 and so on keeps the array's order at the top of File, ahead
            // of the items already there. New project lands at index 0 and Open at 1, and the
            // second separator divides Import from the older items.
            for (int i = 0; i < commands.Length; i++)
                mnuFile.Commands.Insert(i, commands[i]);
            // One handler on the command manager sees every command click, but it acts only on
            // commands keyed MRU.
            uiCommandManager1.CommandClick += new CommandEventHandler(uiCommandManager1_CommandClick);
        }

        /// <summary>
        /// Asks whether to save a modified plotter. False: the user cancelled, or saving failed.
        /// </summary>
        private bool AskSaveProject(ucPlotter p)
        {
            // An unmodified plotter needs no question, so the caller goes on at once.
            if (!p.Modified)
                return true;
            switch (Program.QuestionMsgBox(Resources.AskSaveProject))
            {
                case DialogResult.Yes:
                    return SaveProject(p, false);
                case DialogResult.No:
                    return true;
                // Cancel or any other answer stops the caller's action. Yes returns what the save
                // returned, so a cancelled save dialog or a failed write also stops it.
                default:
                    return false;
            }
        }

        private bool SaveProject(ucPlotter p, bool bAskName)
        {
            string file;
            // TryGetValue leaves file null for a plotter without an entry, which forces the dialog
            // below.
            ProjectFiles.TryGetValue(p, out file);
            if (bAskName || file == null)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = Resources.SaveProjectTitle;
                dlg.Filter = Resources.ProjectFileDescription + " (*.irp)|*.irp";
                dlg.InitialDirectory = Program.ProjectDir;
                // A never-saved plotter offers its graph title as the name. Otherwise only the
                // previous file's name is offered, and the folder comes from Program.ProjectDir.
                dlg.FileName = file == null ? p.GraphTitle : Path.GetFileName(file);
                bool bOK = dlg.ShowDialog(this) == DialogResult.OK;
                // FileName is read before Dispose; on cancel it is dropped by the return below.
                file = dlg.FileName;
                dlg.Dispose();
                if (!bOK)
                    return false;
            }
            return SaveProjectFile(p, file);
        }

        public bool SaveProjectFile(ucPlotter p, string file)
        {
            ShowStatus(string.Format(Resources.SavingProjectStatus, file), false);
            Program.CursorWait();
            try
            {
                new InterRegProject(p).Save(file);
            }
            catch (Exception ex)
            {
                Program.CursorDefault();
                Program.ErrMsgBox(ex.Message);
                ShowStatus();
                return false;
            }
            Program.CursorDefault();
            // Only after a successful write does the plotter adopt the file, so a later Save
            // writes there without asking.
            ProjectFiles[p] = file;
            Program.ProjectDir = Path.GetDirectoryName(file);
            MRU.AddMRUItem(file);
            p.Modified = false;
            ShowStatus();
            return true;
        }

        /// <summary>
        /// Opens the project into the current plotter. A file that cannot be read is reported and
        /// leaves the plotter as it was; one that no longer exists leaves the recent files.
        /// </summary>
        public void OpenProject(string file)
        {
            ucPlotter p = CurrentPlotter;
            ShowStatus(string.Format(Resources.OpeningProjectStatus, file), false);
            Program.CursorWait();
            InterRegProject prj;
            try
            {
                // The project is loaded in full before the plotter is touched, so a failed load
                // leaves the plotter unchanged.
                prj = InterRegProject.Load(file);
            }
            catch (Exception ex)
            {
                Program.CursorDefault();
                // The message of the inner exception is shown when there is one, otherwise the
                // outer message.
                Program.ErrMsgBox(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                // The file leaves the recent list only if it no longer exists; a file that exists
                // but cannot be read stays listed.
                if (!File.Exists(file))
                    MRU.RemoveMRUItem(file);
                ShowStatus();
                return;
            }
            prj.ToPlotter(p);
            // After loading, the tab takes the loaded title and the current graph is set up again.
            // The function text box is then cleared, and the view is reset to the original zoom
            // and centred.
            TabPlot.SelectedTab.Text = p.GraphTitle;
            InitCurrentGraph(false);
            txtFXTherm.Text = "";
            p.ucPlotArea1.ZoomOriginal();
            p.CenterGraph();
            ProjectFiles[p] = file;
            Program.ProjectDir = Path.GetDirectoryName(file);
            MRU.AddMRUItem(file);
            Program.CursorDefault();
            ShowStatus();
        }

        /// <summary>
        /// Reads the points of a delimited text file into a new point list of the current
        /// plotter, as the import options say.
        /// </summary>
        public void ImportPoints(string file, frmImportOptions frm)
        {
            ucPlotter p = CurrentPlotter;
            // The X axis type decides whether X values are read as dates, both for the range
            // limits and for the file itself.
            bool bDate = p.XAxisDataType == AxisDataTypes.axDateTime;
            clsTextImport imp = new clsTextImport();
            imp.XIsDate = bDate;
            if (!frm.chkRangeAll.Checked)
            {
                // The boxed DateTime or double matches XIsDate, so the limits have the same type
                // as the X values read.
                imp.XMin = bDate ? (object)Convert.ToDateTime(frm.txtXMin.Text) : Convert.ToDouble(frm.txtXMin.Text);
                imp.XMax = bDate ? (object)Convert.ToDateTime(frm.txtXMax.Text) : Convert.ToDouble(frm.txtXMax.Text);
            }
            imp.NumberCulture = frm.chkNumberFormatAuto.Checked ? "" : (string)frm.cboNumberFormat.SelectedValue;
            imp.DateCulture = frm.chkDateFormatAuto.Checked ? "" : (string)frm.cboDateFormats.SelectedValue;
            imp.Cumulate = frm.chkCumulusYValues.Checked;
            // Numeric X is grouped by whole numbers or not at all. Date X is always grouped, and
            // Year is used when neither Day nor Month is selected.
            if (!bDate)
                imp.Grouping = frm.chkGroupInteger.Checked ? clsTextImport.Groupings.Integer : clsTextImport.Groupings.None;
            else
                imp.Grouping = frm.radCulmDay.Checked ? clsTextImport.Groupings.Day : frm.radCulmMonth.Checked ? clsTextImport.Groupings.Month : clsTextImport.Groupings.Year;

            System.Data.DataTable points;
            try
            {
                // A read failure shows its message and returns before anything is added, so no
                // undo point and no empty list are left behind.
                points = imp.ReadFile(file);
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                return;
            }

            // The undo point comes before every change below.
            p.HistorySetUndoPoint();
            System.Data.DataRow list = p.DS.Tables["PointLists"].NewRow();
            list["ListName"] = Path.GetFileNameWithoutExtension(file);
            // The new list takes the next colour from Program.ColorCycler and is named after the
            // file without its extension.
            list["Color"] = modHexColor.Color2Hex(Program.ColorCycler.PopColor());
            p.DS.Tables["PointLists"].Rows.Add(list);
            foreach (System.Data.DataRow row in points.Rows)
                p.TBLPoints.Rows.Add(row["X"], row["Y"], list["ID"]);
            ucPointEdit1.RefreshPointListCombo();
            // The combo is refreshed first so that the new list exists in it when it becomes the
            // current list.
            ucPointEdit1.CurrentListID = (int)list["ID"];
            p.Modified = true;
            p.EnableControls();
            p.InvalidatePlot();
        }

        #endregion

        #region Event Handlers

        private void mnuNewProject_Click(object sender, CommandEventArgs e)
        {
            // After the save question, the plotter forgets its file so the next Save asks for a
            // name. It is then cleared.
            if (!AskSaveProject(CurrentPlotter))
                return;
            ProjectFiles.Remove(CurrentPlotter);
            AllClearCurrentPlotter();
            // Set after clearing, so an empty new project raises no save question later.
            CurrentPlotter.Modified = false;
        }

        private void mnuOpenProject_Click(object sender, CommandEventArgs e)
        {
            if (!AskSaveProject(CurrentPlotter))
                return;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Resources.OpenProjectTitle;
            dlg.Filter = Resources.ProjectFileDescription + " (*.irp)|*.irp";
            dlg.InitialDirectory = Program.ProjectDir;
            // The save question comes before the file dialog. Cancelling the dialog after
            // answering leaves the plotter as it was, saved or not.
            if (dlg.ShowDialog(this) == DialogResult.OK)
                OpenProject(dlg.FileName);
            dlg.Dispose();
        }

        private void mnuSaveProject_Click(object sender, CommandEventArgs e)
        {
            SaveProject(CurrentPlotter, false);
        }

        private void mnuSaveProjectAs_Click(object sender, CommandEventArgs e)
        {
            SaveProject(CurrentPlotter, true);
        }

        /// <summary>
        /// A recent file (key "MRU", the file in TagString) opens after the current plotter is
        /// saved if wanted.
        /// </summary>
        private void uiCommandManager1_CommandClick(object sender, CommandEventArgs e)
        {
            // Other commands pass through untouched. For a recent file, cancelling the save
            // question skips the open.
            if (e.Command.Key != "MRU" || !AskSaveProject(CurrentPlotter))
                return;
            OpenProject(e.Command.TagString);
        }

        private void mnuImport_Click(object sender, CommandEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Text files (*.txt;*.csv)|*.txt;*.csv|All files (*.*)|*.*";
            dlg.InitialDirectory = Program.DataDir;
            bool bOK = dlg.ShowDialog(this) == DialogResult.OK;
            string file = dlg.FileName;
            dlg.Dispose();
            if (!bOK)
                return;
            // The data directory is remembered as soon as a file is picked, even if the options
            // dialog is then cancelled.
            Program.DataDir = Path.GetDirectoryName(file);

            frmImportOptions frm = new frmImportOptions();
            // The dialog gets the axis type, matching ImportPoints, which reads X as dates on a
            // date axis.
            frm.XAxisDataType = CurrentPlotter.XAxisDataType;
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            // ImportPoints reads the form's controls, so it must run before Dispose.
            if (frm.bOK)
                ImportPoints(file, frm);
            frm.Dispose();
        }

        /// <summary>
        /// Before the window closes every modified plotter may be saved; Cancel keeps it open.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Pages are asked about in tab order. Each modified one is selected first so the
            // question shows its project. The first Cancel stops the close, and later pages are
            // not asked.
            foreach (TabPage page in TabPlot.TabPages)
            {
                ucPlotter p = page.Tag as ucPlotter;
                // Pages whose Tag holds no plotter, and unmodified plotters, are skipped.
                if (p == null || !p.Modified)
                    continue;
                TabPlot.SelectedTab = (Janus.Windows.UI.Tab.UITabPage)page;
                if (!AskSaveProject(p))
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Reached only when no answer cancelled, so the base handling, and with it the Closing
            // event, runs only then.
            base.OnClosing(e);
        }

        #endregion
    }
}
