using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    /// <summary>
    /// Raised with true when the unit becomes millimetres and false when it becomes inches.
    /// </summary>
    public delegate void LengthUnitTypeChangeHandler(bool isMM);

    /// <summary>
    /// Settings shown in the popup, such as units and description visibility.
    /// </summary>
    public interface ISettingsPopupModel
    {
        event LengthUnitTypeChangeHandler LengthUnitTypeChanged;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is mm.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is mm; otherwise, <c>false</c>.
        /// </value>
        bool IsMM { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether on/off to show the feature description.
        /// </summary>
        /// <value>
        ///   <c>true</c> if show the features descirption; otherwise, <c>false</c>.
        /// </value>
        bool ShowDescription { get; set; }

        /// <summary>
        /// Initializes the specified arguments.
        /// </summary>
        /// <param name="args">The arguments.</param>
        void Initialize(IPrinterExtensionEventArgsBase args);

        /// <summary>
        /// Uns the initialize.
        /// </summary>
        void UnInitialize();

        /// <summary>
        /// Stores which paper families are selected, keyed by family name;
        /// GetPaperFamilyPersistency reads them back as a name to bool map.
        /// </summary>
        void SetPaperFamilyPersistency(List<ViewModel.Parts.Interfaces.IOptionSelectedPartViewModel> families);
        Dictionary<string, bool> GetPaperFamilyPersistency();
    }
}
