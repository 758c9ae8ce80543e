/*
 * Creates registry keys, writes values and reads values under HKEY_LOCAL_MACHINE. The write
 * methods open or create the key path, log any exception and return false. The read method returns
 * null when the key or the value is missing.
 */
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Microsoft.Win32;

namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities
{
    /// <summary>
    /// Only the local-machine root is defined.
    /// </summary>
    public enum HPDesignjetTypeOfRegistryBase
    {
        LocalMachineRoot,
    }

    /// <summary>
    /// Registry writes and reads of the installer. A failed write is logged and gives false.
    /// </summary>
    public static class HPDesignjetModifyRegistry
    {
        /// <summary>
        /// The key name is appended to its parent path, e.g. Software\Vendor and App give
        /// Software\Vendor\App.
        /// </summary>
        public static bool CreateKeyRegister(string keyName, string keyPath, HPDesignjetTypeOfRegistryBase registryBase)
        {
            return EnsureKeyPathExists(keyPath + "\\" + keyName, registryBase);
        }

        /// <summary>
        /// CreateSubKey opens the key when it exists and creates any missing part of the path
        /// otherwise, so calling this twice is harmless.
        /// </summary>
        public static bool EnsureKeyPathExists(string keyPath, HPDesignjetTypeOfRegistryBase registryBase)
        {
            try
            {
                using (RegistryKey key = BaseKey(registryBase, RegistryView.Default).CreateSubKey(keyPath))
                {
                    return key != null;
                }
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("HPDesignjetModifyRegistry:EnsureKeyPathExists() ---> " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The key path is created if missing before the value is set; an existing value of the
        /// same name is overwritten with the given kind.
        /// </summary>
        public static bool CreateRegisterEntry(string entryName, object value, string keyPath, HPDesignjetTypeOfRegistryBase registryBase, RegistryValueKind valueKind)
        {
            try
            {
                using (RegistryKey key = BaseKey(registryBase, RegistryView.Default).CreateSubKey(keyPath))
                {
                    key.SetValue(entryName, value, valueKind);
                    return true;
                }
            }
            catch (Exception ex)
            {
                HPDIntegratedInstallerLogger.Logger.Error("HPDesignjetModifyRegistry:CreateRegisterEntry() ---> " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Gives null when the key or the entry does not exist.
        /// </summary>
        public static object ReadRegisterEntry(string entryName, string keyPath, HPDesignjetTypeOfRegistryBase registryBase, RegistryView view)
        {
            // OpenSubKey opens read-only and gives null for a missing key, which the
            // null-conditional call passes through.
            using (RegistryKey key = BaseKey(registryBase, view).OpenSubKey(keyPath))
            {
                return key?.GetValue(entryName);
            }
        }

        /// <summary>
        /// The view chooses between the 32-bit and 64-bit registry. The writes pass
        /// RegistryView.Default, while reads can name a view explicitly.
        /// </summary>
        private static RegistryKey BaseKey(HPDesignjetTypeOfRegistryBase registryBase, RegistryView view)
        {
            return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view);
        }
    }
}
