/*
 * Converts a micron value to millimetres for display and back again, using multi-value style
 * signatures: Convert reads values[0], and ConvertBack returns a one-element array.
 */
#pragma warning disable CA1822
#pragma warning disable IDE0060

using System;
using System.Globalization;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class UnitValue2MM
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            //From Micrometer to millimeter
            double results = VAccessToMVM.ConvertWrapper.ToDouble(values[0]) / 1000d;
            // The format comes from the parameter, else from values[1], else "{0}"; for example,
            // 210000 with "{0} mm" gives "210 mm".
            if (parameter != null)
            {
                return VAccessToMVM.StringWrapper.Format(parameter.ToString(), results);
            }
            else
            {
                return values.Length > 1 ? VAccessToMVM.StringWrapper.Format(values[1].ToString(), results) : VAccessToMVM.StringWrapper.Format("{0}", results);
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object? parameter, CultureInfo? culture)
        {
            if (value == null)
            {
                // A null value gives a null array rather than an array holding zero.
                return null;
            }

            //From millimeter to Micrometer
            double result = VAccessToMVM.ConvertWrapper.ToDouble(value) * 1000d;
            return new object[] { result };
        }
    }
}
