/*
 * Shows an element only when the bound string equals the converter parameter under a
 * current-culture comparison, and leaves it visible when either of them is null.
 */
#pragma warning disable CA1822 // Mark members as static
#pragma warning disable CS8604 // Possible null reference argument.

using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class StringToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Both must be strings when they are non-null, because they are cast directly.
            return value != null && parameter != null
                ? VAccessToMVM.StringWrapper.Equals((string)value, (string)parameter, StringComparison.CurrentCulture)
                    ? Visibility.Visible
                    : Visibility.Collapsed
                : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // Returns a bool that is true only for Visible, rather than returning the original
            // string.
            return value is Visibility visibilityValue
                ? visibilityValue.Equals(Visibility.Visible) ? true : false
                : false;
        }
    }
}
