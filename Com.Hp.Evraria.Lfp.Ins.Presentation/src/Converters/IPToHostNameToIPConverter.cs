using System;
using System.Windows.Data;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Converters
{
    /// <summary>
    /// Shows a printer address as either host name or IP, as chosen by the parameter. An empty
    /// result is shown as "-".
    /// </summary>
    public class IPToHostNameToIPConverter : IValueConverter
    {
        /// <summary>
        /// Summary  :  
        /// Converts IP address/Hostname according to the parameter to IP address / Hostname.
        /// reference related to this: https://docs.microsoft.com/en-us/dotnet/framework/wpf/data/how-to-implement-value-converters
        /// Parameters : 
        /// value : Type of value that implements interface IValueConverter
        /// targetType : format of the target type.  In this case this should be a string type
        /// parameter : "HostName" or "IP", selecting the conversion
        /// CultureInfo : Used to get culture information.
        /// Returns :  The converted address, or "-" if it is empty.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value fails this check, so an unbound or null address throws instead of
            // showing "-".
            if (!(value is string))
                throw new InvalidCastException("Conversion source type: string");

            if (targetType == typeof(string) && parameter != null)
            {
                HPAddressTypeValidator addressType = HPDesignjetUtilityValidator.ValidateAddress(value.ToString());
                string strconverterReturnValue = value.ToString();
                // A host-name lookup is made only when the parameter is "HostName" and the address
                // is classified as HostNameWithIPV4 or IPV6.
                if (addressType == HPAddressTypeValidator.HostNameWithIPV4 || addressType == HPAddressTypeValidator.IPV6)
                {
                    if (parameter.ToString() == "HostName")
                    {
                        strconverterReturnValue = HPDesignjetUtilityValidator.GetHostNameFromIP(value.ToString());
                    }
                }
                else if (addressType == HPAddressTypeValidator.IPV4)
                {
                    // The IP lookup runs only for an IPV4 classification when the parameter is
                    // "IP". Any other combination keeps the input text unchanged.
                    if (parameter.ToString() == "IP")
                    {
                        strconverterReturnValue = HPDesignjetUtilityValidator.GetIPFromHost(value.ToString());
                    }
                }

                // A lookup that returns null or empty, or an input that was empty, is shown as "-"
                // so the field never appears blank.
                if (String.IsNullOrEmpty(strconverterReturnValue))
                    strconverterReturnValue = "-";
                return strconverterReturnValue;
            }
            else
            {
                // A null parameter reaches this branch as well, so the converter always needs
                // "HostName" or "IP".
                throw new InvalidCastException("Conversion target types is string.");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
