using System;
using System.Windows.Forms;
using System.Diagnostics;
using KS.Common;
using System.Globalization;
using System.Threading;
using Weltadex;
using Welriria.MathParser;
using Janus.Windows.UI.Dock;

namespace InterReg
{
    sealed class modGlobal
    {
		public static string DialogTitle = "InterReg 2009 AP Edition";
		public static string DialogTitleLong = "Weltadex-Software : InterReg 2009 Arbitrary Precision Edition - Interpolation / Regression";
		public static string C_RegistrySectionKey = "Software\\Weltadex-Software\\InterReg\\Settings";
		public static string CurrentGUIStyle = "Vista";
		public const string VersionZusatz = "";
		public static CultureInfo StartUpUICulture;
		public static Welriria.BcTrialVersion trial = null;
		public static Boolean bLicensed = false;
		public static string LicUser = "";
		
		public static frmMain fMainForm;
		public static frmSplash fSplash;
		public static clsUserFunctions UserFunctions = new clsUserFunctions();
		public static clsUserFunctions UserFunctionsPlot = new clsUserFunctions();
		public static string LastUserFunction = "";
		public static string LastUserFunctionPlot = "";
		public static clsColorCycler ColorCycler = new clsColorCycler();
		public static System.Drawing.Color DefaultGridColor = System.Drawing.Color.FromArgb(255, 255, 153, 204);
		
		/// <summary>
		/// These defaults match the fallbacks used by the Load* methods, which overwrite them from
		/// the registry.
		/// </summary>
		public static int MaxIter = 1000;
		public static int Precision = 128;
		public static int RoundResultsDigits = 9;
		public static string DataDir = "";

		public static Janus.Windows.UI.InheritableBoolean JanusBool(bool b)
		{
			if (b)
				return Janus.Windows.UI.InheritableBoolean.True;
			else
				return Janus.Windows.UI.InheritableBoolean.False;
		}

		/// <summary>
		/// Registry or conversion errors are shown to the user, and the supplied default is
		/// returned.
		/// </summary>
		public static object GetMySetting(string ValueKey, object DefaultValue)
		{
			try
			{
				KSRegistry reg = new KSRegistry();
				reg.RegTree = KSRegistry.RegTrees.HKEY_CURRENT_USER;
				reg.sectionKey = C_RegistrySectionKey;
				reg.valueKey = ValueKey;
				reg.defaultValue = DefaultValue;
				return (reg.value);
			}
			catch(Exception ex)
			{
				ErrMsgBox(ex.Message);
				return DefaultValue;
			}
		}
		
		/// <summary>
		/// Write failures are reported in a message box rather than thrown.
		/// </summary>
		public static void SaveMySetting(string ValueKey, Object Value)
		{
			try
			{
				KSRegistry reg = new KSRegistry();
				reg.RegTree = KSRegistry.RegTrees.HKEY_CURRENT_USER;
				reg.sectionKey = C_RegistrySectionKey;
				reg.valueKey = ValueKey;
				reg.value = Value;
			}
			catch(Exception ex)
			{
				ErrMsgBox(ex.Message);
			}
		}

		/// <summary>
		/// Clamps to 32..4096 bits, so 10 becomes 32. The saved value is read back from
		/// Real.DefaultPrecision after the assignment.
		/// </summary>
		public static void SavePrecision(int P)
		{
			if (P < 32) P = 32;
			if (P > 4096) P = 4096;
			Precision = P;
			Real.DefaultPrecision = (UInt32)Precision;
			P = (int)Real.DefaultPrecision;
			SaveMySetting("Precision", P);
		}

		/// <summary>
		/// Applies the same 32..4096 clamp as SavePrecision and also sets Real.DefaultPrecision, so
		/// loading changes the precision of new Real values.
		/// </summary>
		public static void LoadPrecision()
		{
			int x = KS.Common.Strings.GetSafeInteger(GetMySetting("Precision", 128), 128);
			if (x < 32) x = 32;
			if (x > 4096) x = 4096;
			Precision = x;
			Real.DefaultPrecision = (UInt32)Precision;
		}

		/// <summary>
		/// Clamps to 10..1,000,000 iterations; for example, 5 becomes 10.
		/// </summary>
		public static void SaveMaxIter(int Iter)
		{
			if (Iter < 10) Iter = 10;
			if (Iter > 1000000) Iter = 1000000;
			MaxIter = Iter;
			SaveMySetting("MaxIter", MaxIter);
		}

		public static void LoadMaxIter()
		{
			int x = KS.Common.Strings.GetSafeInteger(GetMySetting("MaxIter", 1000),1000);
			if (x < 10) x = 10;
			if (x > 1000000) x = 1000000;
			MaxIter = x;
		}

		/// <summary>
		/// Rounding digits are clamped to 1..4096.
		/// </summary>
		public static void SaveRoundResults(int Digits)
		{
			if (Digits < 1) Digits = 1;
			if (Digits > 4096) Digits = 4096;
			RoundResultsDigits = Digits;
			SaveMySetting("RoundResultsDigits", RoundResultsDigits);
		}

		public static void LoadRoundResults()
		{
			int x = KS.Common.Strings.GetSafeInteger(GetMySetting("RoundResultsDigits", 9), 9);
			if (x < 1) x = 1;
			if (x > 4096) x = 4096;
			RoundResultsDigits = x;
		}

		public static void CursorWait()
		{
			Cursor.Current = Cursors.WaitCursor;
		}
		
		public static void CursorDefault()
		{
			Cursor.Current = Cursors.Default;
		}
		
		public static void ErrMsgBox(String S)
		{
			MessageBox.Show(S,DialogTitle,MessageBoxButtons.OK,MessageBoxIcon.Warning);
		}
		
		public static void InfoMsgBox(String S)
		{
			MessageBox.Show(S,DialogTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		
		public static DialogResult QuestionMsgBox(String S)
		{
			return MessageBox.Show(S,DialogTitle,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
		}

		/// <summary>
		/// An empty string does nothing, and a failing Process.Start is shown as a message.
		/// </summary>
		public static void OpenURL(string strURL)
		{
			if(strURL == "") return;
			try
			{
				Process.Start(strURL);
			}
			catch(Exception ex)
			{
				ErrMsgBox(ex.Message);
			}
		}
		
		/// <summary>
		/// Absolute width of the visible X range of the current plotter, so a reversed view still
		/// gives a positive value.
		/// </summary>
		public static double XRange()
		{
			return Math.Abs(fMainForm.CurrentPlotter.XMaxView - fMainForm.CurrentPlotter.XMinView);
		}
		
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			// If another copy is running, that copy is brought forward and this one exits before
			// any UI is created.
			if(modPrevInstance.IsProcessAlreadyRunning())
			{
				modPrevInstance.RaiseOtherProcess();
				return;
			}
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// The system UI culture is saved before it may be replaced.
			StartUpUICulture = Thread.CurrentThread.CurrentUICulture;
			string s = KS.Common.Strings.GetSafeString(GetMySetting("GUILanguage", ""));
			// A stored "de" or "en" forces that language. Any other value picks German when the
			// system UI culture starts with "de", and English otherwise.
			switch (s)
			{
				case "de":
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
					break;
				case "en":
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
					break;
				default:
					if (Thread.CurrentThread.CurrentUICulture.Name.StartsWith("de")) Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
					else Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
					break;
			}

			// The trial is configured to expire after 30 days and is keyed under the current
			// user's registry hive, before the main form is built.
			trial = new Welriria.BcTrialVersion();
			trial.RegRootKey = Welriria.REG_KEY_TYPE.ktHKEY_CURRENT_USER;
			trial.TrialType = Welriria.TRIAL_TYPE.ttEXPIRES_IN_DAYS;
			trial.ExpiresInDays = 30;
			trial.RegSubKey = "SOFTWARE\\Weltadex-Software\\InterReg\\2.0";
			// Update paints the splash at once, so it is visible while the frmMain constructor
			// runs. It is closed before the message loop starts.
			fSplash = new frmSplash();
			fSplash.Show();
			fSplash.Update();
			fMainForm = new frmMain();
			fSplash.Close();
			fSplash.Dispose();
			Application.Run(fMainForm);
		}
    }
}
