// Stand-in for the Janus Windows Forms controls (Janus.Windows.UI: the enums shared by the
// Janus controls), written from the callers in 001_InterReg/src.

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
