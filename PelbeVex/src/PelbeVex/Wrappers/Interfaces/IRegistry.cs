/*
 * Reads and writes named registry values by key name, and opens a subkey under the classes root
 * with writable defaulting to false.
 */
using Microsoft.Win32;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IRegistry
    {
        object GetValue(string keyName, string valueName, object defaultValue);
        RegistryKey OpenClassesRootSubKey(string subKeyName, bool writable = false);
        void SetValue(string keyName, string valueName, object value, RegistryValueKind valueKind);
    }
}
