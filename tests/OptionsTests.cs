/*
 * Drives the main window's Options and About menu handlers through their modal dialogs and checks
 * the help URL builder. Each instance records four registry settings when it is created; Dispose
 * writes those values back, deletes the ones that were absent, removes the settings key if it ends
 * up empty, and reloads the Program values so later code sees the user's settings again. Because
 * the precision setting changes Real.DefaultPrecision process-wide, the class sits in a collection
 * with parallelisation off.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using InterReg.Properties;
using Microsoft.Win32;
using Xunit;

namespace InterReg.Tests
{
    /// <summary>
    /// The options change Real.DefaultPrecision for the whole process, so they run alone.
    /// </summary>
    [CollectionDefinition("Options", DisableParallelization = true)]
    public class OptionsCollection
    {
    }

    /// <summary>
    /// Options, About and Help of the main window's menus. The user's stored settings are put
    /// back afterwards.
    /// </summary>
    [Collection("Options")]
    public class OptionsTests : MainWindowTest
    {
        private static readonly string[] Settings = { "Precision", "MaxIter", "RoundResultsDigits", "GUILanguage" };
        /// <summary>
        /// A field initialiser, so it runs for each test instance before the test; null marks a
        /// setting that did not exist and must be deleted in Dispose.
        /// </summary>
        private readonly object[] saved = Settings.Select(s => Program.GetMySetting(s, null)).ToArray();

        public override void Dispose()
        {
            // CreateSubKey opens the key or creates it, so restoring works even if a test removed
            // it.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.C_RegistrySectionKey))
            {
                for (int i = 0; i < Settings.Length; i++)
                {
                    if (saved[i] == null)
                        key.DeleteValue(Settings[i], false);
                    else
                        key.SetValue(Settings[i], saved[i]);
                }
                // Removing an empty key avoids leaving a bare key for a user who had no settings.
                if (key.ValueCount == 0 && key.SubKeyCount == 0)
                    Registry.CurrentUser.DeleteSubKey(Program.C_RegistrySectionKey, false);
            }
            // Reloading makes Program's fields and Real.DefaultPrecision match the restored
            // registry before the base class disposes the window.
            Program.LoadPrecision();
            Program.LoadMaxIter();
            Program.LoadRoundResults();
            base.Dispose();
        }

        /// <summary>
        /// Find searches nested controls and the first match is used; TextBoxBase covers both plain
        /// and rich text boxes.
        /// </summary>
        private static void Enter(Form dlg, string box, string text)
        {
            ((TextBoxBase)dlg.Controls.Find(box, true)[0]).Text = text;
        }

        private void OpenOptions()
        {
            // Invokes the private click handler by name with null sender and event arguments.
            StartTests.Invoke(main, "mnuOptions_Click", null, null);
        }

        [Fact]
        public void OptionsSaveWhatLoadReadsBackClamped()
        {
            // WithDialogs runs the opener and hands each dialog that appears to the next step in
            // turn.
            StartTests.WithDialogs(OpenOptions, dlg =>
            {
                Enter(dlg, "txtPrecision", "10");
                Enter(dlg, "txtMaxIter", "5000");
                Enter(dlg, "txtRoundResults", "12");
                var language = (ComboBox)dlg.Controls.Find("cboLanguage", true)[0];
                language.SelectedIndex = language.FindStringExact("English");
                StartTests.Click(dlg, "cmdOK");
            });

            // Zeroing first proves the three Load calls read the stored values rather than leaving
            // old ones.
            Program.Precision = Program.MaxIter = Program.RoundResultsDigits = 0;
            Program.LoadPrecision();
            Program.LoadMaxIter();
            Program.LoadRoundResults();
            // 10 was entered but 32 comes back, so loading raises the precision to a minimum and
            // pushes it into Real.DefaultPrecision.
            Assert.Equal(32, Program.Precision);
            Assert.Equal(32u, Real.DefaultPrecision);
            Assert.Equal(5000, Program.MaxIter);
            Assert.Equal(12, Program.RoundResultsDigits);
            // The language is stored as its code, "en", not as the display name chosen.
            Assert.Equal("en", Program.GetMySetting("GUILanguage", ""));
        }

        [Fact]
        public void TextInANumberFieldIsRefused()
        {
            // Three steps: OK with text in a number field, the message box answered, then the
            // still-open dialog cancelled.
            int maxIter = Program.MaxIter;
            // The message comes, and after it the dialog is still open.
            StartTests.WithDialogs(OpenOptions,
                dlg => { Enter(dlg, "txtMaxIter", "ten"); StartTests.Click(dlg, "cmdOK"); },
                box => box.DialogResult = DialogResult.OK,
                dlg => StartTests.Click(dlg, "cmdCancel"));

            // Neither the running value nor the stored MaxIter changed; saved[1] is the MaxIter
            // entry.
            Assert.Equal(maxIter, Program.MaxIter);
            Assert.Equal(saved[1], Program.GetMySetting("MaxIter", null));
        }

        [Fact]
        public void HelpUrlsAreBuiltFromTheHelpUrlAndTheKeys()
        {
            Assert.StartsWith("http://localhost/", Resources.C_HelpURL);
            // The index key gives CMD=3 and no KEY, while Options gives CMD=1 with its key number
            // 7.
            Assert.Equal(Resources.C_HelpURL + "?CMD=3", modHelp.GetHelpURL(modHelp.HelpKeys.CTX_HelpIndex));
            Assert.Equal(Resources.C_HelpURL + "?CMD=1&KEY=7", modHelp.GetHelpURL(modHelp.HelpKeys.CTX_Options));
        }

        [Fact]
        public void AboutShowsTheDaysLeftOfAFreshTrial()
        {
            string text = null;
            StartTests.WithDialogs(() => StartTests.Invoke(main, "mnuAbout_Click", null, null), dlg =>
            {
                text = dlg.Controls.Find("lblLicense", true)[0].Text;
                dlg.DialogResult = DialogResult.Cancel;
            });

            // With a freshly created trial the About box shows the full 30 days.
            Assert.Equal("Demo Version, " + string.Format(Resources.DaysLeft, 30), text);
        }
    }
}
