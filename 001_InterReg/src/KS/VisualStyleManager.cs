using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KS.VisualStyles
{
    /// <summary>
    /// Carries the visual style of a VistaWindow or VistaControl (its font) over to the dialogs
    /// that it creates at run time.
    /// </summary>
    public class VisualStyleManager : Component
    {
        private readonly Control owner;

        public VisualStyleManager(Control owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Gives control the owner's font family. With bChildren, child controls that use the
        /// control's own family get it too, keeping their size and style.
        /// </summary>
        public void AddControl(Control control, bool bChildren)
        {
            FontFamily oldFamily = control.Font.FontFamily;
            if (bChildren)
                ApplyToChildren(control, oldFamily);
            control.Font = new Font(owner.Font.FontFamily, control.Font.Size, control.Font.Style);
        }

        private void ApplyToChildren(Control parent, FontFamily oldFamily)
        {
            foreach (Control c in parent.Controls)
            {
                ApplyToChildren(c, oldFamily);
                if (c.Font.FontFamily.Equals(oldFamily))
                    c.Font = new Font(owner.Font.FontFamily, c.Font.Size, c.Font.Style);
            }
        }
    }
}
