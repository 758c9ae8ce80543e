/*
 * Formats a DateTime as text and parses text back to a DateTime. Both directions use the pattern
 * MM/dd/yy unless the binding's ConverterParameter supplies another format string, so a round trip
 * uses one pattern.
 */
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using Microsoft.UI.Xaml.Data;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    /// <summary>
    /// Converter that gets DateTime value as string
    /// </summary>
    public class DateTimeToString : IValueConverter
    {
        public object? Convert(object value, Type targetType, object? parameter, string? language)
        {
            string format = "MM/dd/yy";

            if (parameter is string overrideFormat)
            {
                format = overrideFormat;
            }

            if (value is DateTime)
            {
                return ((DateTime)value).ToString(format);
            }

            // Null or a non-DateTime value gives null, not an empty string.
            return null;
        }
        public object ConvertBack(object value, Type targetType, object? parameter, string? language)
        {
            string format = "MM/dd/yy";

            if (parameter is string overrideFormat)
            {
                format = overrideFormat;
            }

            // Parsing goes through the wrappers with the current culture and no styles; a null
            // value throws at ToString before the call.
            return VAccessToMVM.DateTimeWrapper.ParseExact(
                value.ToString(), 
                format, 
                VAccessToMVM.CultureInfoWrapper.CurrentCulture, 
                System.Globalization.DateTimeStyles.None
            );
        }
    }
}
