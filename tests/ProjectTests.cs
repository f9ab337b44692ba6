/*
 * Runs project save and open, the recent-files menu, point import and the function library on a
 * real main window. Each instance creates a temporary folder, points Program.C_RegistrySectionKey
 * at a fresh key, snapshots the library file beside the application, and installs a new trial and
 * main form as Program's globals. Dispose clears the trial's registry data, deletes the key and
 * folder, restores the key name, and puts back the library file or deletes it if there was none.
 * Tests in the "frmMain" collection do not run in parallel with one another.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static InterReg.Tests.StartTests;

namespace InterReg.Tests
{
    /// <summary>
    /// Projects, recent files, import of points and the function library, on a frmMain created
    /// as Program creates it. Settings go to a registry key of their own.
    /// </summary>
    [Collection("frmMain")]
    public class ProjectTests : IDisposable
    {
        private readonly frmMain main;
        /// <summary>
        /// A GUID in "N" form gives each instance its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "InterRegTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The real key name, restored in Dispose after the temporary key is deleted.
        /// </summary>
        private readonly string settings = Program.C_RegistrySectionKey;
        private readonly string library = KS.Common.Strings.ApplicationPath(true) + "FXLib.xml";
        /// <summary>
        /// Stays null when no library file existed, which tells Dispose to delete any file a test
        /// created.
        /// </summary>
        private readonly byte[] libraryBefore;

        public ProjectTests()
        {
            Directory.CreateDirectory(dir);
            // Switched before the trial and form are created, so both read and write only the
            // throwaway key.
            Program.C_RegistrySectionKey = @"Software\InterRegTests\Settings" + Guid.NewGuid().ToString("N");
            if (File.Exists(library))
                libraryBefore = File.ReadAllBytes(library);
            Program.trial = NewTrial(false);
            main = new frmMain();
            Program.fMainForm = main;
            main.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Runs before the key tree is deleted and the name restored, while the trial data
            // still lives under the temporary key.
            Program.trial.ClearRegistryInfo();
            main.Dispose();
            Registry.CurrentUser.DeleteSubKeyTree(Program.C_RegistrySectionKey, false);
            Program.C_RegistrySectionKey = settings;
            Directory.Delete(dir, true);
            if (libraryBefore != null)
                File.WriteAllBytes(library, libraryBefore);
            else if (File.Exists(library))
                File.Delete(library);
        }

        private string[] Points(ucPlotter p)
        {
            // Rows are sorted by list, then X, and formatted invariantly as "list:x:y", so a point
            // (1.5, 2) in list 2 becomes "2:1.5:2" in any culture.
            return p.TBLPoints.Select("", "ListID, X").Select(r => string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}", r["ListID"], r["X"], r["Y"])).ToArray();
        }

        [Fact]
        public void SavedProjectOpensAgainWithItsListsPointsSettingsAndLinkedGraphs()
        {
            ucPlotter p = main.CurrentPlotter;
            // A second point list; list 1 gets y = x² for x = 1..3 and list 2 gets y = 5 - x for x
            // = 0, 1, 2, 4.
            DataRow list = p.DS.Tables["PointLists"].NewRow();
            list["ListName"] = "Second";
            p.DS.Tables["PointLists"].Rows.Add(list);
            foreach (double x in new[] { 1.0, 2, 3 })
                p.TBLPoints.Rows.Add(x, x * x, 1);
            foreach (double x in new[] { 0.0, 1, 2, 4 })
                p.TBLPoints.Rows.Add(x, 5 - x, 2);
            var spline = new Spline_Akima();
            spline.Init(p.TBLPoints, 2);
            p.AddGraph(spline, false);
            // The slope graph refers to the spline through Graph1, a link the saved file has to
            // restore by key.
            var slope = new Derivation { Graph1 = spline };
            slope.Init(p.TBLPoints, 2);
            p.AddGraph(slope, false);
            p.GraphTitle = "Saved";
            p.YMax = 30;
            string[] points = Points(p);
            // Kept as text so the reloaded slope at 1.5 can be compared exactly.
            string value = slope.FX(1.5).ToString();
            string file = Path.Combine(dir, "p.irp");
            Assert.True(main.SaveProjectFile(p, file));

            // Marking the plot modified makes New Project ask about saving; answering No discards
            // it, leaving no graphs.
            p.Modified = true;
            WithDialogs(() => Invoke(main, "mnuNewProject_Click", null, null), box => Answer(box, DialogResult.No));
            Assert.Empty(p.Graphs);
            main.OpenProject(file);

            Assert.Equal(points, Points(p));
            Assert.Equal("Second", p.DS.Tables["PointLists"].Rows[1]["ListName"]);
            Assert.Equal("Saved", main.TabPlot.SelectedTab.Text);
            Assert.Equal(30, p.YMax);
            Assert.Equal(2, p.Graphs.Count);
            var loaded = (Derivation)p.Graphs[slope.Key];
            // Same instance, not a copy: the reloaded derivation points at the reloaded spline.
            Assert.Same(p.Graphs[spline.Key], loaded.Graph1);
            Assert.Equal(value, loaded.FX(1.5).ToString());
            Assert.Equal(2, p.DS.Tables["Graphs"].Rows.Count);
            Assert.False(p.Modified);
        }

        [Fact]
        public void RecentFilesKeepTheNewestFirstDropTheOldestAndOpenWhenChosen()
        {
            ucPlotter p = main.CurrentPlotter;
            // Each save adds one recent entry, and row i is added first, so file i holds i points.
            for (int i = 1; i <= 7; i++)
            {
                p.TBLPoints.Rows.Add((double)i, 1.0, 1);
                main.SaveProjectFile(p, Path.Combine(dir, i + ".irp"));
            }
            var file = (ToolStripDropDownItem)main.MenuBar.Items[0];
            file.ShowDropDown();
            var entries = file.DropDownItems.Cast<ToolStripItem>().Where(item => ((Janus.Windows.UI.CommandBars.UICommand)item.Tag).Key == "MRU").ToArray();
            // Only six entries remain, newest first, so 1.irp has been dropped.
            Assert.Equal(new[] { "7", "6", "5", "4", "3", "2" },
                entries.Select(item => Path.GetFileNameWithoutExtension(((Janus.Windows.UI.CommandBars.UICommand)item.Tag).TagString)).ToArray());

            // entries[3] is "4", the project saved with four points.
            entries[3].PerformClick();
            Assert.Equal(4, p.TBLPoints.Rows.Count);
            File.Delete(Path.Combine(dir, "2.irp"));
            // entries[5] is "2", now deleted: a message appears, the points stay at 4 and the
            // entry is removed, leaving 5.
            WithDialogs(() => entries[5].PerformClick(), box => Answer(box, DialogResult.OK));
            Assert.Equal(4, p.TBLPoints.Rows.Count);
            Assert.Equal(5, main.MenuBar.Commands[0].Commands.Cast<Janus.Windows.UI.CommandBars.UICommand>().Count(c => c.Key == "MRU"));
            // The removed entry is not read again at the next start.
            Assert.Equal("", Program.GetMySetting("MRU06", "").ToString());
        }

        private frmImportOptions Options(bool bAllX)
        {
            var frm = new frmImportOptions();
            frm.XAxisDataType = main.CurrentPlotter.XAxisDataType;
            // Checked imports all X; unchecked uses the range boxes.
            frm.chkRangeAll.Checked = bAllX;
            return frm;
        }

        [Fact]
        public void GermanFileWithXRangeAndDayCumulationGivesThePointsOfEachDay()
        {
            main.CurrentPlotter.XAxisDataType = AxisDataTypes.axDateTime;
            main.InitCurrentGraph(true);
            string file = Path.Combine(dir, "sales.csv");
            // Days fall outside or inside the range 1 to 10 March: 28 February and 20 March are
            // dropped. The two 1 March values 1.5 and 2.25 are summed per day into 3.75 at
            // midnight, giving three points.
            File.WriteAllLines(file, new[] { "28.02.2020;9", "01.03.2020 08:00;1,5", "01.03.2020 17:30;2,25", "02.03.2020;4", "05.03.2020;-1,5", "20.03.2020;7" });
            using (frmImportOptions frm = Options(false))
            {
                frm.txtXMin.Text = "2020-03-01";
                frm.txtXMax.Text = "2020-03-10";
                frm.chkNumberFormatAuto.Checked = false;
                // A fixed number format replaces detection; with it "1,5" reads as 1.5, as the
                // expected points show.
                frm.cboNumberFormat.SelectedIndex = 1;
                frm.chkCumulusYValues.Checked = true;
                frm.radCulmDay.Checked = true;
                main.ImportPoints(file, frm);
            }

            // The imported list is named after the file and becomes list 2, which the point editor
            // then shows.
            Assert.Equal("sales", main.CurrentPlotter.DS.Tables["PointLists"].Rows[1]["ListName"]);
            Assert.Equal(2, main.ucPointEdit1.CurrentListID);
            Assert.Equal(new[] { "2:03/01/2020 00:00:00:3.75", "2:03/02/2020 00:00:00:4", "2:03/05/2020 00:00:00:-1.5" }, Points(main.CurrentPlotter));
        }

        [Fact]
        public void ALineThatCannotBeReadIsReportedAndTheRestImported()
        {
            string file = Path.Combine(dir, "data.txt");
            // "2,5" reads as 2.5, while "three" cannot be read and is reported in a message titled
            // "dbImport"; the header and blank line add no point.
            File.WriteAllLines(file, new[] { "X\tY", "1.5\t2", "2,5\t3", "three\t4", "", "4\t-1" });
            string title = null;
            using (frmImportOptions frm = Options(true))
                WithDialogs(() => main.ImportPoints(file, frm), box => { title = box.Text; Answer(box, DialogResult.OK); });

            Assert.Equal("dbImport", title);
            Assert.Equal(new[] { "2:1.5:2", "2:2.5:3", "2:4:-1" }, Points(main.CurrentPlotter));
        }

        private static void Library(frmFuncLibrary lib, params Action<Form>[] steps)
        {
            // ShowDialog is modal, so the steps answer each window in the order it opens.
            WithDialogs(() => lib.ShowDialog(), steps);
        }

        private static void Type(Form f, string box, string text)
        {
            ((TextBoxBase)f.Controls.Find(box, true)[0]).Text = text;
        }

        [Fact]
        public void LibraryEntryIsAddedFoundBySearchSavedAndReadBack()
        {
            if (File.Exists(library))
                File.Delete(library);
            using (var lib = new frmFuncLibrary())
            {
                // An incomplete term "A*X+" draws a message and the edit dialog stays open for the
                // corrected one; a second entry is added, a search for "lin" selects Line, and OK
                // returns its term.
                Library(lib,
                    f => Invoke(f, "mnuNew_Click", null, null),
                    edit => { Type(edit, "txtTitle", "Line"); Type(edit, "txtTherm", "A*X+"); Click(edit, "cmdOK"); },
                    box => Answer(box, DialogResult.OK),
                    edit => { Type(edit, "txtTherm", "A*X+B"); Click(edit, "cmdOK"); },
                    f => Invoke(f, "mnuNew_Click", null, null),
                    edit => { Type(edit, "txtTitle", "Bell"); Type(edit, "txtTherm", "A*EXP(-(X-B)^2)"); Type(edit, "txtDescription", "Gauss"); Click(edit, "cmdOK"); },
                    f => Invoke(f, "mnuSearch_Click", null, null),
                    search => { search.Controls.OfType<TextBox>().First().Text = "lin"; search.AcceptButton.PerformClick(); },
                    f => Click(f, "cmdOK"));
                Assert.True(lib.bOK);
                Assert.Equal("A*X+B", lib.Therm);
            }

            using (var lib = new frmFuncLibrary())
            {
                // A new form reads the entries back from the file; "bell" finds Bell, so the
                // search ignores case, and the description came back too.
                Library(lib,
                    f => Invoke(f, "mnuSearch_Click", null, null),
                    search => { search.Controls.OfType<TextBox>().First().Text = "bell"; search.AcceptButton.PerformClick(); },
                    f => Click(f, "cmdOK"));
                Assert.Equal("A*EXP(-(X-B)^2)", lib.Therm);
                Assert.Equal("Gauss", ((TextBoxBase)lib.Controls.Find("txtDescription", true)[0]).Text);
            }
        }

        [Fact]
        public void MissingOrUnreadableLibraryFileOpensEmptyAndIsWrittenOnlyAfterAChange()
        {
            if (File.Exists(library))
                File.Delete(library);
            using (var lib = new frmFuncLibrary())
            {
                Library(lib, f => Click(f, "cmdOK"));
                Assert.True(lib.bOK);
                Assert.Equal("", lib.Therm);
            }
            // Opening and closing without changes writes no file.
            Assert.False(File.Exists(library));

            // A file that cannot be read is reported before the empty library shows.
            File.WriteAllText(library, "<FunctionLibrary>");
            using (var lib = new frmFuncLibrary())
                Library(lib, box => Answer(box, DialogResult.OK), f => Click(f, "cmdOK"));
            // The unreadable file stays exactly as it was because nothing was changed.
            Assert.Equal("<FunctionLibrary>", File.ReadAllText(library));
        }
    }
}
