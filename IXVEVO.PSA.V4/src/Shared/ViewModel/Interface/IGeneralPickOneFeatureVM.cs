using System.Collections.ObjectModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    // <summary>
    // Since the type m will be used as property, it's getter visibility should be set as public
    // </summary>
    public interface IGeneralPickOneFeatureVM<T>
    {
        /// <summary>
        /// Items are get-only; change the collection's contents rather than replacing it.
        /// </summary>
        public ObservableCollection<T> Items { get; }

        public T SelectedItem { get; set; }
    }

    /// <summary>
    /// Pick-one list with a backing model; call CreateItems to build Items from Model.
    /// </summary>
    public interface IGeneralPickOneFeatureVM<T, M>
    {
        public ObservableCollection<T> Items { get; }

        public T SelectedItem { get; set; }

        public M Model { get; }

        void CreateItems();
    }
}
