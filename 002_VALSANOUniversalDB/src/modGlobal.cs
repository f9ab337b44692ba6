/*
 * Static helpers for the Windows Forms UI: cursor switching, message boxes that share the
 * DialogTitle caption, a process-bitness check, and URL opening through Process.Start with launch
 * errors shown in the error box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;

namespace VALSANO.UniversalDB
{
sealed class modGlobal
{

public modGlobal()
{
}

		public static void CursorWait()
		{
			// Changes the cursor to an hourglass, which usually indicates to wait
			Cursor.Current = Cursors.WaitCursor;
		}
		public static void CursorDefault()
		{
			// Changes the cursor back to the default
			Cursor.Current = Cursors.Default;
		}

		
		public static void ErrMsgBox(string S)
		{
			MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		public static DialogResult ErrMsgBoxAbort(string S)
		{
			// Returns the clicked button so the caller decides whether to abort, retry or ignore.
			return MessageBox.Show(S, DialogTitle, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Exclamation);
		}
		
		public static void InfoMsgBox(string S)
		{
			MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		
		public static DialogResult QuestionMsgBox(string S)
		{
			return MessageBox.Show(S, DialogTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}


		public static bool Is64bit
		{
			// Pointer size reflects the running process, so a 32-bit process on 64-bit Windows
			// reports false.
			get { return (IntPtr.Size == 8); }
		}

		public static void OpenURL(string strURL)
		{
			// --- open URL in a internet browser
			if ((strURL != "")) {
				try {
					Process.Start(strURL);
				} catch (Exception e) {
					ErrMsgBox(e.Message);
					}
				}
			
		}




		/// <summary>
		/// Public and mutable, so reassigning it changes the caption of every later message box.
		/// </summary>
		public static string DialogTitle = "dbImport";
		
}

}
