/*
 * Decides whether the software-rasterization printer policy still has to be set, and sets it. It
 * reads or writes a machine-wide policy value through the registry wrapper, then records the
 * chosen engine in the config manager. IsNeededToCallElevation returns true only while neither the
 * policy nor the config shows a choice.
 */
using Microsoft.Win32;
using RalbeTia;
using System;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex
{
    public class RenderingEngineHelper : IRenderingEngineHelper
    {
        private readonly IConfigManager _configManager;
        private readonly IRegistry _registryWrapper;
        private readonly IPSALogger _log;
        public RenderingEngineHelper(IConfigManager configManager, IRegistry registryWrapper, IPSALogger log)
        {
            _configManager = configManager;
            _registryWrapper = registryWrapper;
            _log = log;
        }

        public bool IsNeededToCallElevation()
        {
            _log.I("IsNeededToCallElevation called.");
            object policyValue = _registryWrapper.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows NT\\Printers", "ForceSoftwareRasterization", null);
            // The `is int` test counts only a DWORD read back as 1. A string "1", a missing value
            // (null) or a 0 all leave the result up to IsRenderingEngineConfigured.
            return !(policyValue is int intValue && intValue == 1) && !_configManager.IsRenderingEngineConfigured();
        }

        public bool SetCpuRenderingEngine()
        {
            _log.I("SetCpuRenderingEngine called.");
            bool result = false;
            try
            {
                _registryWrapper.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Policies\\Microsoft\\Windows NT\\Printers",
                    "ForceSoftwareRasterization", 1, RegistryValueKind.DWord);
                _log.I("Registry key set successfully.");
                result = true;
            }
            catch (Exception ex)
            {
                _log.E("Failed to set registry key: " + ex.Message);
            }
            finally
            {
                // Runs whether or not the write threw. It stores CPU after a successful write and
                // GPU when SetValue failed.
                _configManager.SetRenderingEngine(result ? StringConstant.CPU : StringConstant.GPU);
            }
            return result;
        }

    }
}
