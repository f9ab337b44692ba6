/*
 * Keeps the program to one running copy per session and brings that copy to the front.
 * IsProcessAlreadyRunning opens a mutex named after the assembly. If that mutex already exists,
 * RaiseOtherProcess finds another process with the same name, shows or restores its main window
 * and gives it focus.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;


namespace InterReg
{
    internal sealed class modPrevInstance
    {


        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOW = 5;
        private const int SW_RESTORE = 9;

        /// <summary>
        /// Kept in a static field so the mutex stays referenced for as long as the process runs.
        /// </summary>
        private static Mutex mutex;

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(System.IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsync(System.IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "IsIconic")]
        private static extern bool IsIconic(System.IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
        private static extern bool IsWindowVisible(System.IntPtr hWnd);


        public static bool IsProcessAlreadyRunning()
        {
            var asm = Assembly.GetExecutingAssembly();
            string mutexId = @"Local\" + asm.GetName().Name;

            bool createdNew;
            // createdNew is false when another process in the same session already created a mutex
            // with this name.
            mutex = new Mutex(false,  mutexId, out createdNew);

            return createdNew == false;
        }

        public static void RaiseOtherProcess()
        {
            var current = Process.GetCurrentProcess();
            string name = Assembly.GetExecutingAssembly().GetName().Name;

            foreach (var process in Process.GetProcessesByName(name))
            {
                if (current.Id != process.Id)
                {
                    var handle = process.MainWindowHandle;
                    // A process without a main window ends the search, and no further process is
                    // tried.
                    if (handle == IntPtr.Zero)
                        break;

                    if (!IsWindowVisible(handle))
                    {
                        ShowWindowAsync(handle, SW_SHOW);
                    }

                    if (IsIconic(handle))
                    {
                        ShowWindowAsync(handle, SW_RESTORE);
                    }

                    // After the first other process has been raised, the loop ends.
                    SetForegroundWindow(handle);
                    break;
                }
            }
        }

    }

}
