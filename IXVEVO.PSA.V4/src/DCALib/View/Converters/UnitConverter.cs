/*
 * Converts a micron value to millimetres by dividing by 1000, or to inches rounded to two places
 * when the parameter is "False".
 */
using System;
using Microsoft.UI.Xaml.Data;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class UnitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            string str = value.ToString();
            VAccessToMVM.DoubleWrapper.TryParse(str, out double dvalue);
            dvalue /= 1000d;
            // The inch branch returns text and the other branch returns a double: 25400 gives
            // 25.4, or "1" with "False".
            return parameter != null && VAccessToMVM.StringWrapper.Equals(parameter.ToString(), "False", StringComparison.CurrentCulture) ? Math.Round(dvalue / 25.4, 2).ToString() : dvalue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return null;
        }
    }
}
