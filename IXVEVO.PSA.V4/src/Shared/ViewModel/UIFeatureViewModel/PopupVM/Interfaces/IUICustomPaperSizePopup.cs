using IXVEVO.PSA.V4.Shared.ViewModel.Interface;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    /// <summary>
    /// Interface for custom paper size popup.
    /// </summary>
    public interface IUICustomPaperSizePopup : IFeaturePopupViewModelBase, IValidationCheckable
    {
        /// <summary>
        /// The error message displayed related to specific field.
        /// </summary>
        string ErrorMessage { get; set; }

        /// <summary>
        /// The format of the paper's dimensions, for example, X.XX cm.
        /// </summary>
        string Format { get; set; }

        /// <summary>
        /// For millimeter format value.
        /// 1 means "X.X mm" for input value, while 10 means "XX.X mm".
        /// </summary>
        int ConversionFactorMM { get; }
        
        /// <summary>
        /// For millimeter format string.
        /// </summary>
        string LFPFormatForMM { get; }

        /// <summary>
        /// The height of the paper.
        /// </summary>
        double Height { get; set; }

        /// <summary>
        /// "true" means the popup is in edit mode.
        /// </summary>
        bool IsEditMode { get; set; }

        /// <summary>
        /// "true" if the popup can save the input values.
        /// </summary>
        bool IsSaveMode { get; }

        /// <summary>
        /// "true" if the units displayed are in millimeters.
        /// </summary>
        bool IsMM { get; set; }

        /// <summary>
        /// "true" if the current input values are valid.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// true if the input height is within the valid range.
        /// </summary>
        bool IsValidHeight { get; set; }

        /// <summary>
        /// true if the input width is within the valid range.
        /// </summary>
        bool IsValidWidth { get; set; }

        /// <summary>
        /// The max length supported by the paper size.
        /// </summary>
        string LimitLength { get; }

        /// <summary>
        /// The max width supported by the paper size.
        /// </summary>
        string LimitWidth { get; }

        /// <summary>
        /// The default max length supported by the paper size.
        /// </summary>
        int MaxLength { get; set; }

        /// <summary>
        /// Maximum width and height supported by paper size.
        /// </summary>
        Windows.Foundation.Size MaxSizeRange { get; set; }

        /// <summary>
        /// Minimum width and height supported by paper size.
        /// </summary>
        Windows.Foundation.Size MinSizeRange { get; set; }

        /// <summary>
        /// The original paper size name if edit or save as dialog exist.
        /// Otherwise it is empty.
        /// </summary>
        string OriginalPaperSizeName { get; set; }

        /// <summary>
        /// The paper size name.
        /// </summary>
        string PaperSizeName { get; set; }

        /// <summary>
        /// The tag of the paper size
        /// </summary>
        string Tag { get; set; }

        /// <summary>
        /// The character increment to move as long as the key is being pressed or held down.
        /// </summary>
        double Tick { get; set; }

        /// <summary>
        /// Gets or sets the type of units.
        /// </summary>
        string UnitType { get; set; }

        /// <summary>
        /// The width of the paper.
        /// </summary>
        double Width { get; set; }

        /// <summary>
        /// Gets or sets whether the input textbox need to be editable
        /// </summary>
        bool IsEnabledInput { get; set; }

        /// <summary>
        /// Gets or sets whether the type of number is decimal
        /// (X.XX || XX.X)
        /// </summary>
        bool IsDecimalNumber { get; set; }

        /// <summary>
        /// Gets or sets the max length for paper name
        /// </summary>
        int MaxLengthPaperSizeName { get; set; }

        /// <summary>
        /// Check the default value for paper and scale.
        /// </summary>
        void CheckDeafultValue();
    }
}
