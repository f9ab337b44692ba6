using System;
using System.Windows.Forms;

namespace KS.VisualStyles
{
    /// <summary>
    /// Base of the program's user controls; VisualStyleManager1 passes the control's style on to
    /// dialogs created at run time.
    /// </summary>
    public class VistaControl : UserControl
    {
        protected VisualStyleManager VisualStyleManager1;

        public VistaControl()
        {
            VisualStyleManager1 = new VisualStyleManager(this);
        }
    }
}
