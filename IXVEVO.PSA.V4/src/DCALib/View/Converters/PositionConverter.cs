/*
 * Turns a preview image view model into a Thickness with its Left and Top, and zero right and
 * bottom.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel;
using Microsoft.UI.Xaml.Data;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class PositionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object? parameter, string? language)
        {
            // Direct cast: any other type throws InvalidCastException, and null throws when Left
            // is read.
            PreviewImageVM vm = (PreviewImageVM)value;

            Microsoft.UI.Xaml.Thickness thickness = new(vm.Left, vm.Top, 0, 0);

            return thickness;
        }
        public object ConvertBack(object value, Type targetType, object? parameter, string? language)
        {
            return value;
        }
    }
}
