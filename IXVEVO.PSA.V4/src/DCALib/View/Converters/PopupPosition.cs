/*
 * Gives the horizontal offset of a category popup from the type of its component view model: 250
 * for a paper-size component, 340 for a paper-type component, and the string Auto for anything
 * else, including null.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using Microsoft.UI.Xaml.Data;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    /// <summary>
    /// Converter that converts horozontal offset of category popup based on category type
    /// </summary>
    public class PopupPosition : IValueConverter
    {
        public object Convert(object value, Type targetType, object? parameter, string? language)
        {
            if (value is IPaperSizeComponentVM)
            {
                return 250;
            }
            else if (value is IPaperTypeComponentVM)
            {
                return 340;
            }
            else
            {
                // The result is boxed as object, so the target receives an int or a string
                // depending on the branch taken.
                return "Auto";
            }
        }

        public object ConvertBack(object value, Type targetType, object? parameter, string? language)
        {
            return value;
        }
    }
}
