/*
 * Component showing one feature part as a set of image radio items in an observable collection.
 * The items are created through CreateRadioItem, and the component also carries more-option and
 * keep-scale flags.
 */
using System.Collections.ObjectModel;
using VM = IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface IImageRadioComponentVM : IComponentViewModel, Interface.IHasMoreOption
    {
        VM.IFeaturePartViewModel Part { get; set; }
        ObservableCollection<IUIImageRadioFeatureVM> Items { get; }
        bool IsShowMoreOption { get; set; }
        bool IsKeepScaleSelected { get; set; }
        void CreateRadioItem();
    }
}
