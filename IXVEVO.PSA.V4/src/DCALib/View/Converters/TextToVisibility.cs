/*
 * Collapses an element when the bound value is null or its text is empty or whitespace, and shows
 * it otherwise. ConvertBack throws, so bindings must be one-way.
 */
#pragma warning disable IDE0060
#pragma warning disable CS8602 // Dereference of a possibly null reference.

using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class TextToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value != null)
            {
                // Non-string values go through ToString, so a number such as 0 gives "0" and the
                // element stays visible.
                string str = value.ToString();
                return VAccessToMVM.StringWrapper.IsNullOrWhiteSpace(str) ? Visibility.Collapsed : Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
