/*
 * Gives each main-window test a fresh frmMain on a trial under its own registry key and drives it
 * as a user would: menu handlers are called by reflection, modal dialogs are answered by chained
 * timers, and mouse events are raised on the plot area at points converted from graph coordinates.
 * The shared collection makes xUnit run these classes one after another, because all of them set
 * the static Program.trial and Program.fMainForm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Welriria;
using Xunit;

namespace InterReg.Tests
{
    /// <summary>
    /// A frmMain created as Program.Main creates it (under Xvfb), on a trial of the test's own.
    /// </summary>
    public abstract class MainWindowTest : IDisposable
    {
        protected readonly frmMain main;

        protected MainWindowTest()
        {
            // The trial is set before frmMain is constructed, and DoEvents then lets the messages
            // raised by Show run before the test starts.
            Program.trial = StartTests.NewTrial(false);
            main = new frmMain();
            Program.fMainForm = main;
            main.Show();
            Application.DoEvents();
        }

        public virtual void Dispose()
        {
            // Removes the key of whatever trial Program.trial holds, even one a test swapped in;
            // main is disposed only if the test has not already done so.
            Program.trial.ClearRegistryInfo();
            if (!main.IsDisposed)
                main.Dispose();
        }
    }

    /// <summary>
    /// The jobs of the main window, each as a user does it.
    /// </summary>
    [Collection("frmMain")]
    public class StartTests : MainWindowTest
    {
        internal static BcTrialVersion NewTrial(bool expired)
        {
            // Passing expired as ownEncoding gives an expired trial the pass-through hooks that
            // SetStart needs, and its start is then backdated 31 days against the 30-day limit.
            var trial = TrialTests.NewTrial(expired);
            if (expired)
            {
                trial.RecordExpirationInfo();
                TrialTests.SetStart(trial, DateTime.Now.AddDays(-31));
            }
            return trial;
        }

        /// <summary>
        /// Runs open, which shows modal dialogs, and answers each dialog that comes to the top
        /// with the next step, as a user would.
        /// </summary>
        internal static void WithDialogs(Action open, params Action<Form>[] steps)
        {
            // done counts the steps that have run, and last is the dialog most recently answered,
            // so a dialog that is still closing is not answered twice.
            int done = 0;
            Form last = null;
            var timers = new List<Timer>();
            // A step may open a modal box itself; Mono does not tick a timer again while its
            // handler runs, so the next step waits on a timer of its own.
            Action<int> arm = null;
            // Each step gets a timer of its own, because the previous step may still be blocked in
            // a nested modal loop in which only a fresh timer can fire.
            arm = i =>
            {
                var timer = new Timer { Interval = 50 };
                timers.Add(timer);
                timer.Tick += (s, e) =>
                {
                    // The newest visible modal form is the one awaiting input; while there is
                    // none, or it is the one just answered, the timer keeps ticking every 50 ms.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (top == null || top == last)
                        return;
                    timer.Stop();
                    last = top;
                    // The next timer is armed before this step runs, so a box that the step opens
                    // is answered too; the last step arms nothing.
                    if (i + 1 < steps.Length)
                        arm(i + 1);
                    steps[i](top);
                    done++;
                };
                timer.Start();
            };
            arm(0);
            try
            {
                open();
            }
            finally
            {
                // The timers are disposed even when open throws, so none of them fires into a
                // later test.
                foreach (Timer t in timers)
                    t.Dispose();
            }
            // A step count short of the steps given means an expected dialog never appeared.
            Assert.Equal(steps.Length, done);
        }

        internal static void Click(Form f, string button)
        {
            ((Button)f.Controls.Find(button, true)[0]).PerformClick();
        }

        internal static void Answer(Form box, DialogResult result)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return that
            // value.
            box.DialogResult = result;
        }

        internal static void Invoke(object target, string method, params object[] args)
        {
            // Handlers are found by name, public or not, and callers pass null for sender and
            // event arguments; an overloaded name would make GetMethod throw.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        private static void Mouse(Control c, string what, MouseButtons button, Point p)
        {
            // Calls the protected On<what> method, so the control's own handlers run with one
            // click at the given client point and no wheel delta.
            typeof(Control).GetMethod("On" + what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, 0) });
        }

        private ucPlotArea Area
        {
            get { return main.CurrentPlotter.ucPlotArea1; }
        }

        private Point At(double x, double y)
        {
            return Area.Point2Client(x, y, Area.Bounds);
        }

        private void Paint(double x, double y)
        {
            // A mouse down and up at one spot in paint mode add a point to the current list.
            Area.EditMode = ucPlotArea.PlotterEditModes.editPaint;
            Mouse(Area, "MouseDown", MouseButtons.Left, At(x, y));
            Mouse(Area, "MouseUp", MouseButtons.Left, At(x, y));
        }

        private DataRow[] Points(int listID)
        {
            // Sorting by X means that in a two-point list, index 1 is the point with the larger X.
            return main.CurrentPlotter.TBLPoints.Select("ListID=" + listID, "X");
        }

        [Fact]
        public void StartShowsTheMainWindowWithOnePlotAndItsDefaultList()
        {
            using (var splash = new frmSplash())
            {
                splash.Show();
                splash.Update();
                Assert.True(splash.Visible);
            }
            Assert.True(main.Visible);
            Assert.Single(main.TabPlot.TabPages);
            Assert.Equal(main.CurrentPlotter.GraphTitle, main.TabPlot.SelectedTab.Text);
            DataTable lists = main.CurrentPlotter.DS.Tables["PointLists"];
            Assert.Equal(1, lists.Rows.Count);
            Assert.Equal(1, main.ucPointEdit1.CurrentListID);
            // The stored precision must match the default precision of the Real type.
            Assert.Equal(Program.Precision, (int)Real.DefaultPrecision);
        }

        [Fact]
        public void PointsEnteredInTheEditorAreDrawnInTheListColour()
        {
            main.ucPointEdit1.txtX.Text = "2";
            main.ucPointEdit1.txtY.Text = "3";
            main.ucPointEdit1.cmdAdd.PerformClick();

            Assert.Single(Points(1));
            Assert.Equal(1, main.ucPointEdit1.grdPoints.RowCount);
            using (var bmp = new Bitmap(Area.Width, Area.Height))
            {
                Area.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                // The pixel at the point's centre must be Coral, the colour the default list is
                // drawn in.
                Point p = At(2, 3);
                Assert.Equal(Color.Coral.ToArgb(), bmp.GetPixel(p.X, p.Y).ToArgb());
            }
        }

        [Fact]
        public void NewPointListNeedsATitleGetsTheNextIdAndBecomesCurrent()
        {
            // Clicking OK with no title brings up a message box; once it is answered, the same
            // dialog gets the title "Second".
            WithDialogs(() => Invoke(main, "mnuNewPointList_Click", null, null),
                dlg => Click(dlg, "cmdOK"),
                box => Answer(box, DialogResult.OK),
                dlg => { ((TextBoxBase)dlg.Controls.Find("txtTitle", true)[0]).Text = "Second"; Click(dlg, "cmdOK"); });

            DataTable lists = main.CurrentPlotter.DS.Tables["PointLists"];
            Assert.Equal(2, lists.Rows.Count);
            Assert.Equal("Second", lists.Rows[1]["ListName"]);
            Assert.Equal(2, lists.Rows[1]["ID"]);
            Assert.Equal(2, main.ucPointEdit1.CurrentListID);

            // Paint adds to whichever list is current, so switching back to list 1 sends the next
            // point there.
            Paint(1, 1);
            Assert.Single(Points(2));
            main.ucPointEdit1.CurrentListID = 1;
            Paint(2, 2);
            Assert.Single(Points(1));

            // A list after a removed one gets an ID above every ID in use, also in a set brought in.
            lists.Rows.Add(lists.NewRow());
            // Trace: the lists hold IDs 1 and 2 plus a new 3; removing 2 and adding a row gives 4,
            // not the freed 2, and the copied set's next new row gets 5.
            lists.Rows.Remove(lists.Rows[1]);
            lists.Rows.Add(lists.NewRow());
            Assert.Equal(4, lists.Rows[2]["ID"]);
            main.CurrentPlotter.DS = main.CurrentPlotter.DS.Copy();
            Assert.Equal(5, main.CurrentPlotter.DS.Tables["PointLists"].NewRow()["ID"]);
        }

        [Fact]
        public void MousePaintsErasesAndMovesPointsAndTheViewZooms()
        {
            Paint(1, 1);
            Paint(3, 2);
            Assert.Equal(2, Points(1).Length);

            // Dragging from (3, 2) to (4, −1) moves that point, and pixel rounding allows one
            // decimal of error.
            Area.EditMode = ucPlotArea.PlotterEditModes.editMove;
            Mouse(Area, "MouseDown", MouseButtons.Left, At(3, 2));
            Mouse(Area, "MouseMove", MouseButtons.Left, At(4, -1));
            Mouse(Area, "MouseUp", MouseButtons.Left, At(4, -1));
            Assert.Equal(4.0, (double)Points(1)[1]["X"], 1);
            Assert.Equal(-1.0, (double)Points(1)[1]["Y"], 1);

            Area.EditMode = ucPlotArea.PlotterEditModes.editErase;
            Mouse(Area, "MouseDown", MouseButtons.Left, At(1, 1));
            Assert.Single(Points(1));

            double width = main.CurrentPlotter.XMaxView - main.CurrentPlotter.XMinView;
            Area.ZoomIn();
            // Zooming in narrows the X span, and ZoomOriginal restores it.
            Assert.True(main.CurrentPlotter.XMaxView - main.CurrentPlotter.XMinView < width);
            Area.ZoomOriginal();
            Assert.Equal(width, main.CurrentPlotter.XMaxView - main.CurrentPlotter.XMinView, 6);

            Paint(8, 5);
            // With the points at X = 4 and 8, fitting leaves a margin of under one unit on each
            // side, and centring then puts the view's middle at 0.
            Area.ZoomToFit();
            Assert.True(main.CurrentPlotter.XMinView < 4 && main.CurrentPlotter.XMinView > 3);
            Assert.True(main.CurrentPlotter.XMaxView > 8 && main.CurrentPlotter.XMaxView < 9);
            main.CurrentPlotter.CenterGraph();
            Assert.Equal(0, (main.CurrentPlotter.XMinView + main.CurrentPlotter.XMaxView) / 2, 1);
        }

        [Fact]
        public void UndoBringsBackPointsAndViewAndRedoRepeats()
        {
            Paint(1, 1);
            double left = main.CurrentPlotter.XMinView;
            Paint(2, 2);
            Area.ZoomIn();

            // One Undo takes back both the zoom and the second point, leaving the view where it
            // was after the first paint; Redo brings the point back.
            main.CurrentPlotter.Undo();
            Assert.Single(Points(1));
            Assert.Equal(left, main.CurrentPlotter.XMinView, 6);

            main.CurrentPlotter.Redo();
            Assert.Equal(2, Points(1).Length);
        }

        [Fact]
        public void ClearAllEmptiesPointsListsAndGraphs()
        {
            // An extra list row, a point and a graph give the clear something to remove; only the
            // default list survives it.
            main.CurrentPlotter.DS.Tables["PointLists"].Rows.Add(null, 0, "Second");
            Paint(1, 1);
            main.CurrentPlotter.AddGraph(new PlotFunction { Therm = "X" }, false);
            main.AllClearCurrentPlotter();

            Assert.Empty(main.CurrentPlotter.TBLPoints.Rows.Cast<DataRow>());
            Assert.Equal(1, main.CurrentPlotter.DS.Tables["PointLists"].Rows.Count);
            Assert.Empty(main.CurrentPlotter.Graphs);
        }

        [Fact]
        public void GraphSettingsRenameTheTabAndAChangedAxisTypeRebuildsTheTables()
        {
            Paint(1, 1);
            // Changing the X axis to dates asks a question; Yes rebuilds the point and value
            // tables with DateTime X columns and drops the existing point.
            WithDialogs(() => Invoke(main.CurrentPlotter, "mnuProperties_Click", null, null),
                dlg =>
                {
                    ((TextBoxBase)dlg.Controls.Find("txtTitle", true)[0]).Text = "Sales";
                    ((RadioButton)dlg.Controls.Find("radTypeDateTime", true)[0]).Checked = true;
                    Click(dlg, "cmdOK");
                },
                box => Answer(box, DialogResult.Yes));

            Assert.Equal("Sales", main.TabPlot.SelectedTab.Text);
            Assert.Equal(AxisDataTypes.axDateTime, main.CurrentPlotter.XAxisDataType);
            Assert.Equal(typeof(DateTime), main.CurrentPlotter.TBLPoints.Columns["X"].DataType);
            Assert.Equal(typeof(DateTime), main.CurrentPlotter.DS.Tables["InterpolatedValues"].Columns["X"].DataType);
            Assert.Empty(main.CurrentPlotter.TBLPoints.Rows.Cast<DataRow>());
            // A date converted to a double and painted is stored back as the same DateTime.
            Paint(clsDoubleConvert.Date2Double(new DateTime(2020, 1, 1)), 1);
            Assert.Equal(new DateTime(2020, 1, 1), Points(1)[0]["X"]);
        }

        [Fact]
        public void NewGraphOpensASecondTabWithItsOwnPlotter()
        {
            ucPlotter first = main.CurrentPlotter;
            WithDialogs(() => Invoke(main, "mnuNewGraph_Click", null, null),
                dlg => { ((TextBoxBase)dlg.Controls.Find("txtTitle", true)[0]).Text = "Second"; Click(dlg, "cmdOK"); });

            Assert.Equal(2, main.TabPlot.TabPages.Count);
            Assert.NotSame(first, main.CurrentPlotter);
            Assert.Equal("Second", main.TabPlot.SelectedTab.Text);
            Assert.Equal(1, main.CurrentPlotter.DS.Tables["PointLists"].Rows.Count);
        }

        [Fact]
        public void GraphListShowsHidesRecoloursAndDeletesGraphs()
        {
            var twice = new PlotFunction { Therm = "2*X", GraphDescription = "Twice" };
            var square = new PlotFunction { Therm = "X^2", GraphDescription = "Square" };
            main.CurrentPlotter.AddGraph(twice, false);
            main.CurrentPlotter.AddGraph(square, false);
            Assert.Equal(square.FXTherm(), main.txtFXTherm.Text);

            // Selecting the graphs panel and pumping messages lets the grid build its rows, and
            // row 0 is the first graph added.
            main.uiPanel4.SelectPanel(main.uiPanelGraphs, false);
            Application.DoEvents();
            var grid = ((KS.GridMain.KSGridMain)main.ucGraphList1.Controls.Find("GRD", true)[0]).GRD;
            grid.GetRow(0).CheckState = Janus.Windows.GridEX.RowCheckState.Unchecked;
            Assert.False(twice.Visible);
            grid.GetRow(0).CheckState = Janus.Windows.GridEX.RowCheckState.Checked;
            Assert.True(twice.Visible);

            grid.CurrentCell = grid.Rows[0].Cells["Color"];
            Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns["Color"].Index, 0, false);
            // Double-clicking the colour cell opens a colour dialog; OK stores a new colour, which
            // is also kept as hex text in the Graphs table.
            WithDialogs(() => Mouse(grid, "MouseDoubleClick", MouseButtons.Left, new Point(cell.X + 5, cell.Y + 5)),
                colors => Answer(colors, DialogResult.OK));
            Assert.NotEqual(Color.Gray.ToArgb(), twice.GraphColor.ToArgb());
            Assert.Equal(modHexColor.Color2Hex(twice.GraphColor), main.CurrentPlotter.DS.Tables["Graphs"].Rows[0]["Color"]);

            // Deleting and clearing both ask first; Yes removes the selected graph, and then all
            // graphs, their rows and the formula text.
            grid.Row = 0;
            WithDialogs(() => Invoke(main.ucGraphList1, "mnuDelete_Click", null, null), box => Answer(box, DialogResult.Yes));
            Assert.False(main.CurrentPlotter.Graphs.ContainsKey(twice.Key));
            Assert.True(main.CurrentPlotter.Graphs.ContainsKey(square.Key));

            WithDialogs(() => Invoke(main.ucGraphList1, "mnuClear_Click", null, null), box => Answer(box, DialogResult.Yes));
            Assert.Empty(main.CurrentPlotter.Graphs);
            Assert.Equal(0, main.CurrentPlotter.DS.Tables["Graphs"].Rows.Count);
            Assert.Equal("", main.txtFXTherm.Text);
        }

        [Fact]
        public void ListColourSurvivesHexText()
        {
            // Point lists and graphs keep their colour as text in the DataSet.
            foreach (var c in new[] { Color.Coral, Color.FromArgb(128, 1, 2, 3) })
                Assert.Equal(c.ToArgb(), modHexColor.Hex2Color(modHexColor.Color2Hex(c), Color.Tomato).ToArgb());
            // The round trip keeps alpha too, for example 128 on the second colour, and text that
            // does not parse yields the fallback.
            Assert.Equal(Color.Tomato, modHexColor.Hex2Color("no colour", Color.Tomato));
        }

        [Fact]
        public void ExpiredTrialNeverReachesTheMainWindow()
        {
            // The window built in the constructor and its trial are released first; Dispose later
            // skips main as already disposed and clears the expired trial's key.
            main.Dispose();
            Program.trial.ClearRegistryInfo();
            Program.trial = NewTrial(true);
            var f = new frmMain();
            // Show brings up a message box instead of the window, and after OK and the pending
            // messages the form is not visible.
            WithDialogs(() => f.Show(), box => Answer(box, DialogResult.OK));
            Application.DoEvents();
            Assert.False(f.Visible);
        }
    }
}
