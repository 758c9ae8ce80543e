using System;
using System.Diagnostics.CodeAnalysis;

using DevicesManager.Contracts;

namespace DevicesManager.Models
{
	/// <summary>
	/// Contains all the relevant information for getting, creating, and sending requests to the internal services
	/// </summary>
	public class PrinterConfig : IPrinterConfig
	{
		/// <summary>
		/// The printer ID as seen in the Windows Printers
		/// </summary>
		public string DeviceID { get; set; }

		/// <summary>
		/// Contains information to append to the full IP address of the device
		/// </summary>
		public string PortString { get; set; }

		/// <summary>
		/// Full IP address of the printer
		/// </summary>
		public string Url { get; set; }

		/// <summary>
		/// URI version of the printer
		/// </summary>
		public Uri? DeviceURI { get; private set; }

		/// <summary>
		/// Name of the registered driver under Windows
		/// </summary>
		public string DriverName { get; set; }

		/// <summary>
		/// Sets the URI of the printer to the provided URL
		/// </summary>
		/// <param name="url">URL to convert to the URI</param>
		public void SetUri(string url)
		{
			try
			{
				// A malformed URL is stored as null instead of throwing, which keeps one bad
				// printer from stopping discovery.
				DeviceURI = new(url);
			}
			catch (UriFormatException)
			{
				DeviceURI = null;
			}
		}


		/// <summary>
		/// Override for the TO string of the class
		/// </summary>
		/// <returns>Concatenated string</returns>
		[ExcludeFromCodeCoverage]
		public override string ToString()
		{
			var idLine = string.Join(" ", ["DeviceID", DeviceID]);
			var portLine = string.Join(" ", ["PortString", PortString]);
			var urlLine = string.Join(" ", ["Url", Url]);
			var driverLine = string.Join(" ", ["DriverName", DriverName]);
			// The leading "\n" element puts two line breaks before the first field, which sets the
			// block apart when logged.
			return string.Join("\n", ["\n", idLine, portLine, urlLine, driverLine]);
		}

	}
}
