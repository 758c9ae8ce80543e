using System;
using System.Collections.Generic;

using DevicesManager.Contracts;
using DevicesManager.Models;

using IccSyncCommon.Models;
using IccSyncCommon.Utilities;

using Microsoft.Extensions.Logging;

namespace DevicesManager.Services
{
	/// <summary>
	/// Factory for getting proxy URLs
	/// </summary>
	public class PrinterProxyFactory : IPrinterProxyFactory
	{
		//Dependency injected logger
		private readonly ILogger<IPrinterProxyFactory> m_logger;
		//Dependency injected printer discover service
		private readonly IPrinterDiscoverService m_printerDiscoverService;
		//Dependency injected FRW check service
		private readonly IFrwCheckService m_frwCheckService;

		/// <summary>
		/// Constructor for PrinterProxyFactory
		/// </summary>
		/// <param name="logger">Dependency injected logger</param>
		/// <param name="printerDiscoverService">Dependency injected printer discover service</param>
		/// <param name="frwCheckService">Dependency injected FRW check service</param>
		public PrinterProxyFactory(ILogger<IPrinterProxyFactory> logger, IPrinterDiscoverService printerDiscoverService, IFrwCheckService frwCheckService)
		{
			m_logger = logger;
			m_printerDiscoverService = printerDiscoverService;
			m_frwCheckService = frwCheckService;
		}

		/// <summary>
		/// Gets the proxy URL
		/// </summary>
		/// <param name="printerName">Printer name</param>
		/// <param name="printerUrl">Printer url</param>
		/// <param name="printerModel">Printer model</param>
		/// <returns>Returns a printer proxy object or null if error</returns>
		public PrinterProxy? GetProxyPrinter(string printerName, string printerUrl, string printerModel)
		{
			PrinterProxy? info = null;
			// The model is parsed before the URI so that an unknown model returns null without
			// further checks.
			DeviceModel deviceModel = GetDeviceModel(printerModel);
			try
			{
				// new Uri throws on a relative or malformed string, so such input is caught below,
				// logged and returns null.
				Uri? uri = new Uri(printerUrl);
				if (deviceModel.Equals(DeviceModel.NONE) || !Uri.IsWellFormedUriString(printerUrl, UriKind.RelativeOrAbsolute))
					return info;

				if (uri == null)
				{
					m_logger.LogInformation("Skipped printer " + printerName + " as it doesn't have an URI");
					return info;
				}
				else if (m_frwCheckService.IsCompatible(printerName, uri))
				{
					m_logger.LogInformation($"{uri?.AbsoluteUri} <-- Created channel {deviceModel} at {DateTime.Now}");
					info = new PrinterProxy()
					{
						QueueName = printerName.ReplaceSpecialCharacters(),
						ProxyUri = uri,
						DeviceModel = deviceModel
					};
					return info;
				}
			}
			catch (Exception ex)
			{
				m_logger.LogError(ex, "Error found when getting the proxy for printer " + printerName + ": " + ex.Message);
			}
			return info;
		}

		/// <summary>
		/// Enums are case sensitive, need to normalize the inputs
		/// </summary>
		/// <param name="input">Device name</param>
		/// <returns>The DeviceModel object</returns>
		public DeviceModel GetDeviceModel(string input)
		{
			// IsDefined rejects numeric strings such as "42" that TryParse accepts but that name
			// no member.
			if (Enum.TryParse(input, ignoreCase: true, out DeviceModel result) && Enum.IsDefined(typeof(DeviceModel), result))
				return result;
			return DeviceModel.NONE;
		}

		/// <summary>
		/// Gets the printers list as an enumerable type
		/// </summary>
		/// <returns>An enumerable collection of PrinterProxy objects</returns>
		public IEnumerable<PrinterProxy> GetProxyClientList()
		{
			foreach (PrinterConfig printerConfig in m_printerDiscoverService.GetPrinters())
			{
				PrinterProxy? info = null;
				// The driver name is used as the model name, so only drivers whose names match a
				// DeviceModel member produce proxies.
				DeviceModel deviceModel = GetDeviceModel(printerConfig.DriverName);
				try
				{
					// continue inside the try still reaches the null check below, so skipped
					// printers yield nothing.
					if (deviceModel.Equals(DeviceModel.NONE) || !Uri.IsWellFormedUriString(printerConfig.Url, UriKind.RelativeOrAbsolute))
						continue;
					if (printerConfig.DeviceURI == null)
					{
						m_logger.LogInformation($"Skipped printer {printerConfig} as it doesn't have an URI");
						continue;
					}
					else if (m_frwCheckService.IsCompatible(printerConfig.DriverName, printerConfig.DeviceURI))
					{
						m_logger.LogInformation($"{printerConfig.DeviceURI?.AbsoluteUri} <-- Created channel {deviceModel} at {DateTime.Now}");
						info = new PrinterProxy()
						{
							QueueName = printerConfig.DeviceID.ReplaceSpecialCharacters(),
							ProxyUri = printerConfig.DeviceURI,
							DeviceModel = deviceModel
						};
					}
				}
				catch (Exception ex)
				{
					m_logger.LogError(ex, $"Error found when getting the proxy for printer {printerConfig}: {ex.Message}");
				}
				if (info != null)
				{
					yield return info;
				}
			}
		}
	}
}
