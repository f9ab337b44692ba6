/*
 * Builds an Extras menu holding Options and a Help menu holding the help index, a separator and
 * the about box, and wires each item to a handler on the main window. InitHelpCommands needs
 * mnuCancel to be on MenuBar already, because both menus are inserted at its index. The Options
 * and About handlers register their form with the visual style manager, show it modally over the
 * main window and dispose it once it closes.
 */
using System;
using Janus.Windows.UI.CommandBars;

namespace InterReg
{
    /// <summary>
    /// The Extras menu (options) and the Help menu (help index, about box) of the main window.
    /// </summary>
    public partial class frmMain
    {
        private UICommand mnuExtras;
        private UICommand mnuOptions;
        private UICommand mnuHelp;
        private UICommand mnuHelpIndex;
        private UICommand mnuAbout;

        /// <summary>
        /// Both menus stand before Cancel, which stays last.
        /// </summary>
        private void InitHelpCommands()
        {
            mnuOptions = new UICommand("mnuOptions", "&Options...");
            mnuOptions.Click += new CommandEventHandler(mnuOptions_Click);
            mnuExtras = new UICommand("mnuExtras", "&Extras");
            mnuExtras.Commands.Add(mnuOptions);

            mnuHelpIndex = new UICommand("mnuHelpIndex", "&Help index");
            mnuHelpIndex.Click += new CommandEventHandler(mnuHelpIndex_Click);
            mnuAbout = new UICommand("mnuAbout", "&About InterReg...");
            mnuAbout.Click += new CommandEventHandler(mnuAbout_Click);
            mnuHelp = new UICommand("mnuHelp", "&Help");
            mnuHelp.Commands.AddRange(new UICommand[] {
                mnuHelpIndex,
                new UICommand("Separator", "", CommandType.Separator),
                mnuAbout});

            // IndexOf is taken again for each insert. With a bar of File and Cancel, Extras goes
            // to index 1 and pushes Cancel to 2. Help then goes to 2, giving File, Extras, Help,
            // Cancel.
            MenuBar.Commands.Insert(MenuBar.Commands.IndexOf(mnuCancel), mnuExtras);
            MenuBar.Commands.Insert(MenuBar.Commands.IndexOf(mnuCancel), mnuHelp);
        }

        private void mnuOptions_Click(object sender, CommandEventArgs e)
        {
            frmOptions frm = new frmOptions();
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            frm.Dispose();
        }

        private void mnuHelpIndex_Click(object sender, CommandEventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_HelpIndex);
        }

        private void mnuAbout_Click(object sender, CommandEventArgs e)
        {
            frmAbout frm = new frmAbout();
            VisualStyleManager1.AddControl(frm, true);
            frm.ShowDialog(this);
            frm.Dispose();
        }
    }
}
