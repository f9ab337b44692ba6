// Stand-in for the Janus Windows Forms controls (Janus.Windows.UI: the enums shared by the
// Janus controls, the tab control, the status bar; Janus.Windows.Common: the visual style
// manager), written from the callers in 001_InterReg/src and built on the standard controls.

namespace Janus.Windows.UI
{
    /// <summary>
    /// A flag that may also take the value of the object it belongs to. The one enum of its
    /// name: the GridEX flags use it too, so that a file importing both namespaces can name it.
    /// </summary>
    public enum InheritableBoolean
    {
        Default,
        True,
        False
    }

    public enum VisualStyle
    {
        Office2003,
        Office2007,
        Office2010,
        VS2005
    }

    public enum BorderStyle
    {
        Default,
        None
    }

    internal static class Inheritable
    {
        /// <summary>Default counts as the given fallback.</summary>
        public static bool IsTrue(InheritableBoolean value, bool fallback)
        {
            return value == InheritableBoolean.Default ? fallback : value == InheritableBoolean.True;
        }
    }
}

namespace Janus.Windows.UI.Tab
{
    public enum PageBorder { Default, None }
    public enum TabVisualStyle { Default, Office2003 }

    public class UITab : System.Windows.Forms.TabControl, System.ComponentModel.ISupportInitialize
    {
        public PageBorder PageBorder { get; set; }
        public TabVisualStyle VisualStyle { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class UITabPage : System.Windows.Forms.TabPage
    {
    }
}

namespace Janus.Windows.UI.StatusBar
{
    public class UIStatusBar : System.Windows.Forms.StatusStrip
    {
    }
}

namespace Janus.Windows.Common
{
    /// <summary>
    /// Gives controls the look of a Janus visual style. The stand-in controls draw in the
    /// standard look only, so a control added here keeps it.
    /// </summary>
    public class VisualStyleManager : System.ComponentModel.Component
    {
        public VisualStyleManager(System.ComponentModel.IContainer container)
        {
            container.Add(this);
        }

        public void AddControl(System.Windows.Forms.Control control, bool applyToChildren)
        {
        }
    }
}
