/*
 * Base contract for an orderable feature entry, with display text, a description, search tags, and
 * visibility and enabled flags.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IFeatureBaseVM : IOrderableItem
    {
        string DisplayName { get; }
        bool IsVisible { get; set; }
        bool IsEnabled { get; set; }
        string Description { get; }
        string MetaTagforSearch { get; }

    }
}
