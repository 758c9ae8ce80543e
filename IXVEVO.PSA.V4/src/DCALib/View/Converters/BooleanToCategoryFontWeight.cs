/*
 * Maps a boolean to the font weight of a category label: true gives bold, and false, null or any
 * non-boolean value gives normal.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml.Data;
using Windows.UI.Text;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    /// <summary>
    /// Converter that returns category font weight
    /// </summary>
    public class BooleanToCategoryFontWeight : IValueConverter
    {
        public object? Convert(object value, Type targetType, object? parameter, string? language)
        {
            if (value is bool enabled && enabled)
            {
                return FontWeights.Bold;
            }
            else
            {
                return FontWeights.Normal;
            }
        }
        public object ConvertBack(object value, Type targetType, object? parameter, string? language)
        {
            // The unchecked unboxing throws for null or for any value that is not a FontWeight;
            // otherwise the result is true only for bold.
            return ((FontWeight)value).Equals(FontWeights.Bold);
        }
    }
}
