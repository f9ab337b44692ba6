using System;
using System.Windows.Forms;

namespace KS.VisualStyles
{
    /// <summary>
    /// Base of the program's windows; VisualStyleManager1 passes the window's style on to
    /// dialogs created at run time.
    /// </summary>
    public class VistaWindow : Form
    {
        protected VisualStyleManager VisualStyleManager1;

        public VistaWindow()
        {
            VisualStyleManager1 = new VisualStyleManager(this);
        }
    }
}
