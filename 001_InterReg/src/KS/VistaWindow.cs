using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace KS.VisualStyles
{
    /// <summary>
    /// Base of the program's windows; VisualStyleManager1 gives dialogs created at run time the
    /// window's Janus visual style.
    /// </summary>
    public class VistaWindow : Form
    {
        private IContainer vistaComponents = new Container();
        protected Janus.Windows.Common.VisualStyleManager VisualStyleManager1;

        public VistaWindow()
        {
            VisualStyleManager1 = new Janus.Windows.Common.VisualStyleManager(vistaComponents);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                vistaComponents.Dispose();
            base.Dispose(disposing);
        }
    }
}
