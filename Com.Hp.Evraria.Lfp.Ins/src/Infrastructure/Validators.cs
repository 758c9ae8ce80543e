using System.Net;
using System.Net.Sockets;

namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities
{
    public enum HPAddressTypeValidator
    {
        Unknown,
        IPV4,
        IPV6,
        HostNameWithIPV4,
    }

    /// <summary>
    /// Tells what kind of printer address was typed and resolves host names and addresses.
    /// </summary>
    public static class HPDesignjetUtilityValidator
    {
        public static HPAddressTypeValidator ValidateAddress(string address)
        {
            if (IPAddress.TryParse(address, out IPAddress ip))
            {
                return ip.AddressFamily == AddressFamily.InterNetworkV6 ? HPAddressTypeValidator.IPV6 : HPAddressTypeValidator.IPV4;
            }

            return string.IsNullOrEmpty(GetIPFromHost(address)) ? HPAddressTypeValidator.Unknown : HPAddressTypeValidator.HostNameWithIPV4;
        }

        /// <summary>
        /// Gives an empty string when the name cannot be resolved.
        /// </summary>
        public static string GetHostNameFromIP(string address)
        {
            try
            {
                return Dns.GetHostEntry(address).HostName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gives the first IPv4 address of the host, or an empty string.
        /// </summary>
        public static string GetIPFromHost(string hostName)
        {
            try
            {
                return Dns.GetHostAddresses(hostName).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString() ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Checks of the elevated helper's command line.
    /// </summary>
    public static class ValidatorHelper
    {
        /// <summary>
        /// True for an IP address or a host name that resolves to IPv4; ip is then the address.
        /// </summary>
        public static bool ValidateIPOrHostName(string address, out string ip)
        {
            ip = IPAddress.TryParse(address, out _) ? address : HPDesignjetUtilityValidator.GetIPFromHost(address);
            return !string.IsNullOrEmpty(ip);
        }

        /// <summary>
        /// The name is accepted if it contains any configured SKU, case-insensitively.
        /// </summary>
        public static bool ValidateDnsName(string dnsName, List<string> skus)
        {
            return skus.Any(sku => dnsName.ToUpperInvariant().Contains(sku.ToUpperInvariant()));
        }

        /// <summary>
        /// Drops control characters and surrounding blanks.
        /// </summary>
        public static string SanitizeInput(string input)
        {
            return new string(input.Where(c => !char.IsControl(c)).ToArray()).Trim();
        }

        /// <summary>
        /// True for an absolute file URI.
        /// </summary>
        public static bool ValidateUri(string uri)
        {
            return Uri.TryCreate(uri, UriKind.Absolute, out Uri parsed) && parsed.IsFile;
        }
    }

    public static class SystemUtilities
    {
        /// <summary>
        /// Windows 11 24H2 is build 26100.
        /// </summary>
        public static bool IsWindows1124H2OrSuperior()
        {
            return OperatingSystem.IsWindowsVersionAtLeast(10, 0, 26100);
        }
    }
}
