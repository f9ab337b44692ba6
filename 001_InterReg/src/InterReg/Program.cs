/*
 * Holds the application's shared settings and services, and starts the program. Main hands over to
 * an already running copy if there is one. Otherwise it picks the UI language from a stored
 * setting or the system culture, sets up the trial check and the global exception handlers, and
 * shows a splash screen while the main form is built. Precision, the iteration limit and the
 * result digits are loaded and saved through the registry helpers with clamping. MaxIter and
 * RoundResultsDigits are read by the integration and formatting code.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Threading;

using System.ComponentModel;
using Welriria;
using KS.Common;
using KS.ErrorHandler;



namespace InterReg
{
    internal static class Program
    {
        #region Global Variables

        public static string DialogTitle = "InterReg 2014 AP Edition";
        public static string DialogTitleLong = "InterReg 2014 Arbitrary Precision Edition - Interpolation / Regression";
        public const string VersionZusatz = "";

        public static string C_RegistrySectionKey = @"Software\Weltadex-Software\InterReg\Settings";
        public static string CurrentGUIStyle = "Studio2010";

        // Demoversion
        public static BcTrialVersion trial = null;
        public static bool bLicensed = false;
        public static string LicUser = "";

        public static clsUserFunctions UserFunctions = new clsUserFunctions();   // Definierte Funktionen
        public static clsUserFunctions UserFunctionsPlot = new clsUserFunctions();   // Definierte Funktionen 

        public static string LastUserFunction = "";
        public static string LastUserFunctionPlot = "";
        public static clsColorCycler ColorCycler = new clsColorCycler();
        public static Color DefaultGridColor = Color.FromArgb(255, 255, 153, 204);

        /// <summary>
        /// Iteration limit passed to numeric routines. LoadMaxIter and SaveMaxIter keep it between
        /// 10 and 1000000.
        /// </summary>
        public static int MaxIter = 1000;
        /// <summary>
        /// Working precision for Real values. The precision helpers keep it between 32 and 4096 and
        /// copy it to Real.DefaultPrecision.
        /// </summary>
        public static int Precision = 128;
        /// <summary>
        /// Number of significant digits used when results are turned into text. The helpers keep it
        /// between 1 and 4096.
        /// </summary>
        public static int RoundResultsDigits = 9;

        public static string DataDir = "";
        public static string ProjectDir = "";
        public static System.Globalization.CultureInfo StartUpUICulture; 

        #endregion


        #region Main

        /// <summary>
        /// Replaces the token source so that a new operation starts uncancelled.
        /// </summary>
        public static void ResetCancellation()
        {
            CancelTokenSource = new System.Threading.CancellationTokenSource();
        }


        public static System.Threading.CancellationTokenSource CancelTokenSource = new System.Threading.CancellationTokenSource();

        public static bool IsCancellationRequested
        {
            get
            {
                // Without a token source, work is treated as cancelled.
                if (CancelTokenSource == null)
                    return true;

                return CancelTokenSource.IsCancellationRequested;
            }
        }


        // Returns inheritable bool
        public static Janus.Windows.UI.InheritableBoolean JanusBool(bool b)
        {
            // Maps a plain bool onto the UI library's inheritable boolean, giving only True or
            // False.
            Janus.Windows.UI.InheritableBoolean functionReturnValue;
            if (b)
                functionReturnValue = Janus.Windows.UI.InheritableBoolean.True;
            else
                functionReturnValue = Janus.Windows.UI.InheritableBoolean.False;

            return functionReturnValue;
        } 

        #endregion

        #region Program Values - Registry

        public static object GetMySetting(string ValueKey, object DefaultValue)
        {
            try
            {
                var r = new KSRegistry
                {
                    RegTree = KSRegistry.RegTrees.CurrentUser,
                    sectionKey = C_RegistrySectionKey,
                    valueKey = ValueKey,
                    defaultValue = DefaultValue
                };

                return r.value;
            }

            catch (Exception e)
            {
                // Any failure while reading is shown in a message box, and the caller still gets
                // DefaultValue.
                ErrMsgBox(e.Message);
                return DefaultValue;
            }
        }   // Get Program Values from Registry

        public static void SaveMySetting(string ValueKey, object Value)
        {
            try
            {
                KSRegistry r = new KSRegistry();
                r.RegTree = KSRegistry.RegTrees.CurrentUser;
                r.sectionKey = C_RegistrySectionKey;
                r.valueKey = ValueKey;
                // The value is written under the same section and value name that GetMySetting
                // reads. Errors only show a message.
                r.value = Value;
            }
            catch (Exception e)
            {
                ErrMsgBox(e.Message);
            } 
        }  // Save Program Values to Registry


        public static void SavePrecision( int P)
        {
            // Clamps to the range 32 to 4096, so 20 becomes 32. The value saved is then read back
            // from Real.DefaultPrecision, so the registry stores what Real holds.
            if (P < 32) P = 32;
            if (P > 4096) P = 4096;
            Precision = P;
            Real.DefaultPrecision = (uint)Precision;
            P = (int)Real.DefaultPrecision;

            SaveMySetting("Precision",P );
        }


        public static void LoadPrecision()
        {
            // An entry that is missing or not an integer falls back to 128. Out-of-range values
            // are clamped the same way as when saving.
            int P = Strings.GetSafeInteger( GetMySetting("Precision",  128),128);
            if (P < 32) P = 32;
            if (P > 4096) P = 4096;
            Precision = P;
            Real.DefaultPrecision = (uint)Precision;
        }


        public static void SaveMaxIter(int Iter)
        {
            // Values outside 10 to 1000000 are clamped before being stored, so 5 becomes 10.
            if (Iter < 10) Iter = 10;
            if (Iter > 1000000) Iter = 1000000;
            MaxIter = Iter;

            SaveMySetting("MaxIter", MaxIter);
        }


        public static void LoadMaxIter()
        {
            int P = Strings.GetSafeInteger(GetMySetting("MaxIter", 1000), 1000);
            if ( P < 10) P = 10;
            if (P > 1000000) P = 1000000;
            MaxIter = P;
        }


        public static void SaveRoundResults(int Digits)
        {
            // Digits below 1 become 1, and digits above 4096 become 4096.
            if (Digits < 1) Digits = 1;
            if (Digits > 4096) Digits = 4096;
            RoundResultsDigits = Digits;

            SaveMySetting("RoundResultsDigits", RoundResultsDigits);
        }

        public static void LoadRoundResults()
        {
            int P = Strings.GetSafeInteger(GetMySetting("RoundResultsDigits", 9), 9);
            if (P < 1) P = 1;
            if (P > 4096) P = 4096;
           RoundResultsDigits = P;
        }

        #endregion


        #region Eigene Prozeduren und Funktionen

        public static void CursorWait()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void CursorDefault()
        {
            Cursor.Current = Cursors.Default;
        }

        public static void ErrMsgBox(string S)
        {
            MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void InfoMsgBox(string S)
        {
            MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult QuestionMsgBox(string S)
        {
            return MessageBox.Show(S, DialogTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        // Browsernaufruf mit URL

        public static void OpenURL(string strURL)
        {
            // Empty strings are skipped. If the URL cannot be started, its error message is shown
            // instead of an exception escaping.
            if ((strURL != ""))
            {
                try
                {
                    System.Diagnostics.Process.Start(strURL);
                }
                catch (Exception e)
                {
                    ErrMsgBox(e.Message);
                }
            }
        }

        #endregion


        #region Eigene Prozeduren und Funktionen

        // Get Size of range of the X-axis
        public static double XRange()
        {
            // Requires fMainForm and its CurrentPlotter to be set, so it can only be used after
            // Main has built the main form.
            return Math.Abs(fMainForm.CurrentPlotter.XMaxView - fMainForm.CurrentPlotter.XMinView);
        }

        #endregion


        #region Fields -  Private, Friend, Shared, Public

        public static frmMain fMainForm = null;
        public static frmSplash fSplash = null;

        #endregion


        [STAThread()]
        public static void Main(string[] args)
        {
            // A second start hands focus to the running copy and exits before any UI or language
            // setting is loaded.
            if (modPrevInstance.IsProcessAlreadyRunning() )
            {
              modPrevInstance.RaiseOtherProcess();
              return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
           
            // The original UI culture is saved before it is replaced below.
            StartUpUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // A stored "de" or "en" forces German or English. Any other stored value falls back to
            // the system culture, using German for cultures starting with "de" and English
            // otherwise.
            string strCulture = Strings.GetSafeString( GetMySetting("GUILanguage", ""));
            switch (strCulture)
            {
                case "de":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                    break;
                case "en":
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    break;
                default:
                    // by default the user language is used if it starts with de otherwise en
                    if (Thread.CurrentThread.CurrentUICulture.Name.StartsWith("de"))
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                    }
                    else
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    }
                    break;
            }

            // The trial check keeps its data under the current user and is set to expire in days,
            // with 30 as the limit.
            trial = new BcTrialVersion();
            trial.RegRootKey = REG_KEY_TYPE.ktHKEY_CURRENT_USER;

            trial.TrialType = TRIAL_TYPE.ttEXPIRES_IN_DAYS;
            trial.ExpiresInDays = 30;
            trial.RegSubKey = @"SOFTWARE\Weltadex-Software\InterReg\3.0";


            // With a debugger attached the handlers are not installed, so exceptions reach the
            // debugger instead of the error form.
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                // Add the event handler for handling UI thread exceptions to the event.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

                // Set the unhandled exception mode to force all Windows Forms errors to go through
                // our handler.
                AppDomain.CurrentDomain.UnhandledException +=
                         new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            }


            // Launch into main form

            fSplash = new frmSplash();
            fSplash.Show();
            fSplash.Update();

            // The splash stays visible while frmMain is constructed and is closed just before the
            // message loop starts.
            fMainForm = new frmMain();

            fSplash.Close();
            fSplash.Dispose();

            Application.Run(fMainForm);

        }


        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Both handlers go through ShowError, which puts the dialog title and product version
            // in front of the full exception text.
            ShowError(e.ExceptionObject.ToString());
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ShowError(e.Exception.ToString());
        }

        // Create and show the form
        private static void ShowError(string strError)
        {
            KS.ErrorHandler.GlobalErrorHandlerForm frmError = new GlobalErrorHandlerForm();
            frmError.ErrorMessage = DialogTitle  + " - " + Application.ProductVersion.ToString() + "\r\n\r\n" + strError;
            // The error form is shown modally over the main form and disposed once it closes.
            frmError.ShowDialog(fMainForm);
            frmError.Dispose();
        
        }

    }
}
