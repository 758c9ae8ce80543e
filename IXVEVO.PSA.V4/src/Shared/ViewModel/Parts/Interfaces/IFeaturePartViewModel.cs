/*
 * Contract for a print feature part. It keeps every option from the schema in CompleteItems and
 * the user-selectable subset in Items, and tracks SelectedItem and InitialValue. It raises
 * SelectionChanged with the new option and ItemsChanged with the new collection. It also carries
 * its current ticket element, its model, nested sub-features keyed by XName, and constraint data
 * inherited from IConstraintApplicable.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces
{
    public delegate void SelectionChangedEventHandler(object sender, IOptionPartViewModel newvalue);
    public delegate void ItemsChangedEventHandler(object sender, ObservableCollection<IOptionPartViewModel> newvalue);

    public interface IFeaturePartViewModel : IPartViewModelBase, IConstraintApplicable, IForceItemsChange
    {
        public event SelectionChangedEventHandler SelectionChanged;
        public event ItemsChangedEventHandler ItemsChanged;
        XElement CurrentTicket { get; }
        IOptionPartViewModel InitialValue { get; }
        bool IsAppliedToTIcket { get; set; }

        /// <summary>
        /// It will be user selectable values
        /// </summary>
        ObservableCollection<IOptionPartViewModel> Items { get; set; }

        /// <summary>
        /// It will have all the values from schema
        /// </summary>
        ObservableCollection<IOptionPartViewModel> CompleteItems { get; set; }

        IOptionPartViewModel SelectedItem { get; set; }
        XNameDictionary<IFeaturePartViewModel> SubFeatures { get; }

        /// <summary>
        /// IsEnabledWithinFeature is a separate settable flag from the inherited IsEnabled and
        /// IsLocked.
        /// </summary>
        bool IsEnabledWithinFeature { get; set; } 

        string ConstraintMessageBoxName { get; }
        IFeatureModel Model { get; }

        void SetInitialValue();

        void NotifyItemsChanged();

        void RemoveItem(IOptionPartViewModel item);
    }
}
