/*
 * Filters a bound collection to the group-name component view models whose IsVisible is true and
 * returns them in a new list; items of other types are dropped.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using Microsoft.UI.Xaml.Data;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class RemoveHiddenControlConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object? parameter, string? language)
        {
            // An empty collection, null, or a value that is not an IEnumerable<object> (such as a
            // collection of value types) is returned unchanged.
            if (value is IEnumerable<object> collection && collection.Any())
            {
                List<IGroupNameComponentVM> items = new List<IGroupNameComponentVM>();

                foreach (object v in collection)
                {
                    IGroupNameComponentVM? item = v as IGroupNameComponentVM;

                    if (item is not null && item.IsVisible)
                    {
                        items.Add(item);
                    }
                }

                // A new list is built on each conversion, so later changes to the source or to
                // IsVisible show only when the binding converts again.
                return items;
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object? parameter, string? language)
        {
            return value;
        }
    }
}
