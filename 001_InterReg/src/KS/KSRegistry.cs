using System;
using Microsoft.Win32;

namespace KS.Common
{
    /// <summary>
    /// One registry value as a property bag: set the tree, section and value key, then read or
    /// write value. Reading a missing section or value gives defaultValue.
    /// </summary>
    public class KSRegistry
    {
        public enum RegTrees
        {
            CurrentUser
        }

        public RegTrees RegTree = RegTrees.CurrentUser;
        public string sectionKey = "";
        public string valueKey = "";
        public object defaultValue = null;

        private RegistryKey Root
        {
            get
            {
                switch (RegTree)
                {
                    case RegTrees.CurrentUser:
                        return Registry.CurrentUser;
                    default:
                        throw new ArgumentException("Unknown registry tree: " + RegTree);
                }
            }
        }

        /// <summary>
        /// The stored value (a DWORD comes back as int, a text as string). The setter creates the
        /// section if needed.
        /// </summary>
        public object value
        {
            get
            {
                using (RegistryKey key = Root.OpenSubKey(sectionKey, false))
                {
                    if (key == null)
                        return defaultValue;
                    return key.GetValue(valueKey, defaultValue);
                }
            }
            set
            {
                using (RegistryKey key = Root.CreateSubKey(sectionKey))
                {
                    key.SetValue(valueKey, value);
                }
            }
        }
    }
}
