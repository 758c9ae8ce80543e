using DevicesManager.Contracts;
using IccSyncCommon.Contracts;
using IccSyncCommon.Models;
using IccSyncCommon.Services;
using DevicesManager.Models;
using IccSyncCommon.Utilities;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using System.Management;
using System.Collections.Concurrent;
using System.Collections.Immutable;

namespace DevicesManager.Services
{
    public class FrwCheckService : IFrwCheckService
    {
        /// <summary>
        /// Placeholder for firmware that could not be read or parsed. The failure paths in this
        /// class yield it, and IsVersionInRange uses it to suppress the out-of-range warning.
        /// </summary>
        const string INCOMP_VERSION = "0.0.0.0"; //if the retrieved firmware is not correct the firmware version is 0.0.0.0
        
        private readonly AppConstants m_constants;
        private readonly IHttpClientFactory m_httpClientFactory;
        private readonly ILogger<IFrwCheckService> m_logger;

        public FrwCheckService(ILogger<IFrwCheckService> logger, IOptions<AppConstants> constants, IHttpClientFactory httpClientFactory)
        {
            m_logger = logger;
            m_constants = constants.Value;
            m_httpClientFactory = httpClientFactory;
        }

        public Version ToVersion(string frw)
        {
            if (string.IsNullOrEmpty(frw)) 
            {
                return new Version(INCOMP_VERSION);
            }
            return new Version(ToFrwString(frw));
        }

        /// <summary>
        /// Matches the driver name exactly and case-sensitively against the configured list. The
        /// first match wins, and no match gives null.
        /// </summary>
        public DriverCompatible? GetDrvCompat(string driverName)
        {
            if (string.IsNullOrEmpty(driverName))
            {
                return null;
            }
            return m_constants.DriversCompatible.FirstOrDefault(d => d.DriverName.Equals(driverName));
        }

        /// <summary>
        /// The URI check runs first, so a malformed printer URI is rejected even when firmware
        /// checking is off. When checking is off, every driver is reported compatible without
        /// contacting the printer.
        /// </summary>
        public bool IsCompatible(string driver, Uri printerUri)
        {
            if(!Uri.IsWellFormedUriString(printerUri.AbsoluteUri, UriKind.RelativeOrAbsolute))
            {
                return false;
            }

            if (!m_constants.FrwCheckActivated)
            {
                return true;
            }

            Version fmwV = GetFmwVersion(printerUri);

            return IsVersionInRange(driver, fmwV);
        }

        private bool IsVersionInRange(string driverName, Version version)
        {
            bool result = false;

            if (version == null || String.IsNullOrEmpty(driverName))
            {
                return result;
            }
            
            DriverCompatible? driverCompatible = GetDrvCompat(driverName);
            if (driverCompatible == null)
            {
                return result;
            }
            
            Version minV = ToVersion(driverCompatible.MinVersion);
            Version maxV = ToVersion(driverCompatible.MaxVersion);

            result = version.CompareTo(minV) >= 0 && version.CompareTo(maxV) <= 0;

            // The warning is skipped for the placeholder, so unreadable firmware is not reported
            // as an out-of-range version.
            if(!version.Equals(new Version(INCOMP_VERSION)) && !result)
            {
                m_logger.LogWarning($"Current_v {version}, " +
                        $"Min_v {ToVersion(driverCompatible.MinVersion)} " +
                        $"Max_v:{ToVersion(driverCompatible.MaxVersion)}");
            }

                return result;
        }

        private Version GetFmwVersion(Uri printerUri)
        {
            Version fmwVersion = new Version(INCOMP_VERSION);
            string frwValue = String.Empty;
            try
            {
                Uri identUri = GetIdentHostUri(printerUri);
                // .Result waits synchronously on the async request. frwValue is declared outside
                // the try so the error log can show whatever text was read before ToVersion
                // failed.
                frwValue = GetPrinterIdentificationRelName(identUri).Result;
                fmwVersion = ToVersion(frwValue);
            }
            catch (Exception)
            {
                m_logger.LogError("Something wrong retrieving Firmware version from printer " + frwValue);
            }
            return fmwVersion;
        }

        private string ToFrwString(string frw)
        {
            string result = INCOMP_VERSION;
            try
            {
                frw = Regex.Replace(frw, "_", ".");
                // With no digit present, FirstOrDefault gives '\0', which IndexOf does not find in
                // ordinary text, so the placeholder is kept.
                char first_digit = frw.Where(d => Char.IsDigit(d)).FirstOrDefault();
                int position = frw.IndexOf(first_digit);
                result = position >= 0? frw.Substring(position): result;
            }
            catch (Exception)
            {
                m_logger.LogError("Invalid retrieved Firmware string");
            }
            return result;            
        }

        private Uri GetIdentHostUri(Uri printerUri)
        {
            // Only the host of printerUri survives. Its scheme, port and path are replaced by the
            // configured prefix and identification path, joined as plain strings.
            return new Uri(m_constants.UrlPathShort + printerUri.Host + m_constants.IdentificationUrl);
        }

        private async Task<string> GetPrinterIdentificationRelName(Uri identUri)
        {
            string result = INCOMP_VERSION;
            try
            {
                // The timeout is set on each new client instance from WebserviceTimeOut, read as
                // milliseconds.
                var client = m_httpClientFactory.CreateClient("HttpClientWithSSLUntrusted");
                client.Timeout = TimeSpan.FromMilliseconds(m_constants.WebserviceTimeOut);
                
                string content = await client.GetStringAsync(identUri);
                result = content.GetFrwValue();
            }
            catch (HttpRequestException reqEx)
            {
                m_logger.LogError(reqEx.InnerException?.Message ?? "");
            }
            catch (Exception)
            {
                m_logger.LogWarning("Printer not reachable at " + identUri.AbsoluteUri);
            }
            return result;
        }
    }

    [ExcludeFromCodeCoverage]
    public class ManagementObjectSearcherProxy : IManagementObjectSearcherProxy
    {
        public IList<ManagementObject> GetCollection(ManagementScope scope, ObjectQuery query)
        {
            var options = new System.Management.EnumerationOptions()
            {
                Timeout = new TimeSpan(0, 5, 0),
                ReturnImmediately = true
            };
            // With ReturnImmediately set, enumeration is lazy. Copying the results into an
            // immutable list runs the WMI enumeration once, under the five-minute timeout, and
            // lets callers iterate the list repeatedly.
            return new ManagementObjectSearcher(scope, query, options).Get().Cast<ManagementObject>().ToImmutableList();
        }

        public PrinterConfig GetPConfig(ManagementObject m)
        {
            // Reads the WMI Name, PortName and DriverName properties. Each must hold a value,
            // because ToString is called on it directly.
            return new PrinterConfig
            {
                DeviceID = m.Properties["Name"].Value.ToString(),
                PortString = m.Properties["PortName"].Value.ToString(),
                DriverName = m.Properties["DriverName"].Value.ToString()
            };
        }
    }
}
