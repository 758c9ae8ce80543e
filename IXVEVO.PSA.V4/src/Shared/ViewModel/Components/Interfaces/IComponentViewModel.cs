using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using System.ComponentModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    /// <summary>
    /// Base contract for every settings UI component.
    /// </summary>
    public interface IComponentViewModel : IViewModelBase, INotifyPropertyChanged, ISummarizable
    {
        string AutomationID { get; }
        /// <summary>
        /// Whether the refresh button is shown for this component.
        /// </summary>
        bool IsRefreshButtonVisible { get; }

        #region Properties

        /// <summary>
        ///  Gets and sets the display name.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>
        /// The name of the group.
        /// </value>
        string GroupName { get; set; }

        /// <summary>
        /// Gets the name of the group in local lanugage.
        /// </summary>
        /// <value>
        /// The name of the group.
        /// </value>
        string GroupNameLocal { get; }

        /// <summary>
        /// Gets and sets visibility of this component.
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Gets or sets the keyword.
        /// </summary>
        string Keyword { get; set; }

        /// <summary>
        /// Feature Metadata
        /// </summary>
        string MetaDataForSearching { get; }

        #endregion Properties        

        #region Methods

        /// <summary>
        /// Initializes the specified view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        void Initialize(IPresetViewModel presetViewModel);

        #endregion Methods

    }
}
