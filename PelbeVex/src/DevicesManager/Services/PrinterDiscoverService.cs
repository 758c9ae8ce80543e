using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management;

using DevicesManager.Contracts;
using DevicesManager.Models;

using IccSyncCommon.Services;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace DevicesManager.Services
{
	/// <summary>
	/// Discovers printers using WMI
	/// </summary>
	public class PrinterDiscoverService : IPrinterDiscoverService
	{
		//Path to the scope of WMI
		private const string mngScope = @"\\.\root\cimv2";
		//Path to the TCP query
		private const string mngQueryTcpIp = "SELECT * FROM win32_tcpipprinterport";
		//Path to the WMI win32 query
		private const string mngQueryWin32Printers = "SELECT * FROM Win32_Printer";
		//Dependency injected logger
		private readonly ILogger<IPrinterDiscoverService> m_logger;
		//Dependency injected constants object
		private readonly AppConstants m_constants;
		//Dependency injected WMI proxy
		private readonly IManagementObjectSearcherProxy m_proxy;

		/// <summary>
		/// Constructor for the discover service
		/// </summary>
		/// <param name="logger">Dependency injected logger</param>
		/// <param name="constants">Dependency injected constants as IOptions</param>
		/// <param name="proxy">Dependency injected WMI proxy</param>
		public PrinterDiscoverService(ILogger<IPrinterDiscoverService> logger, IOptions<AppConstants> constants, IManagementObjectSearcherProxy proxy)
		{
			m_logger = logger;
			m_constants = constants.Value;
			m_proxy = proxy;
		}

		/// <summary>
		/// Gets printers from WMI
		/// </summary>
		/// <returns>An enumerable collection of PrinterConfig objects</returns>
		public IEnumerable<PrinterConfig> GetPrinters()
		{
			// Each printer is processed on its own, so one that fails is logged and skipped and
			// the rest are still yielded.
			foreach (ManagementObject printer in GetWin32Printers())
			{
				PrinterConfig? pConfig = null;
				try
				{
					pConfig = m_proxy.GetPConfig(printer);
					// The port's host address has any trailing slash trimmed, and an empty address
					// leaves Url empty.
					pConfig.Url = GetIpPrinterUrl(pConfig.PortString).TrimEnd('/');;
					string url = pConfig.Url;
					// The short URL path is prefixed only when missing, so an address that already
					// carries it is not doubled.
					url = url.Contains(m_constants.UrlPathShort) ? url : $"{m_constants.UrlPathShort}{url}";
					// SetUri leaves DeviceURI null on a malformed URL; the printer is still
					// yielded and callers must check for null.
					pConfig.SetUri(url);
				}
				catch (Exception ex)
				{
					m_logger.LogError(ex, $"Error found when processing management object {printer}: {ex.Message}");
				}
				if (pConfig != null)
				{
					yield return pConfig;
				}
			}
		}

		/// <summary>
		/// Gets the printers from WMI Win32_Printer
		/// </summary>
		/// <returns>An enumerable collection of WMI printer objects</returns>
		public IEnumerable<ManagementObject> GetWin32Printers()
		{
			ManagementScope scope = new(mngScope);
			ObjectQuery query = new(mngQueryWin32Printers);
			// Only printers on the IPP class driver whose name or comment matches one of the two
			// product lines are kept. A null DriverName, Name or Comment value is treated as
			// empty.
			IEnumerable<ManagementObject> col = m_proxy.GetCollection(scope, query).Where((ManagementObject obj) => (obj.Properties["DriverName"].Value?.ToString() ?? string.Empty).Contains("Microsoft IPP Class Driver") &&
				(
					(obj.Properties["Name"].Value?.ToString() ?? string.Empty).Contains("IXVEVO DesignJet") || (obj.Properties["Name"].Value?.ToString() ?? string.Empty).Contains("IXVEVO PageWide") ||
					(obj.Properties["Comment"].Value?.ToString() ?? string.Empty).Contains("IXVEVO DesignJet") || (obj.Properties["Comment"].Value?.ToString() ?? string.Empty).Contains("IXVEVO PageWide")
				));
			foreach (ManagementObject match in col)
			{
				yield return match;
			}
		}

		/// <summary>
		/// TCP query
		/// </summary>
		/// <param name="portname">Port name of printer</param>
		/// <returns>An IP address or an empty string if error is found</returns>
		[ExcludeFromCodeCoverage]
		public string GetIpPrinterUrl(string portname)
		{
			//Done this way as the Win32_Printer class will not give us the IP address that we need
			ManagementScope scope = new(mngScope);
			ObjectQuery query = new(mngQueryTcpIp);
			IList<ManagementObject> col = m_proxy.GetCollection(scope, query);
			// No TCP/IP ports at all means no address can be resolved, so an empty string is
			// returned.
			if (col.Count == 0)
			{
				return "";
			}
			try
			{
				// The first port whose name matches exactly and has a non-empty host address wins;
				// no match gives an empty string.
				return col.Count > 0 ? col.Where((ManagementObject printer) => printer.Properties["Name"]!.Value.ToString()!.Equals(portname))
					.Select((ManagementObject col) => col["HostAddress"]!.ToString())
					.Where((value) => !string.IsNullOrEmpty(value)).FirstOrDefault() ?? string.Empty : string.Empty;
			}
			catch (ManagementException)
			{
				return string.Empty;
			}
		}
	}
}
