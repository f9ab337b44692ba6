using System;
using System.Windows.Forms;

namespace KS.Forms
{
    public static class SynchronizedInvoke
    {
        /// <summary>
        /// Runs method on the thread that owns control and waits for it; on that thread itself
        /// it is called directly.
        /// </summary>
        public static void Invoke(Control control, Delegate method)
        {
            if (control.InvokeRequired)
                control.Invoke(method);
            else
                method.DynamicInvoke();
        }
    }
}
