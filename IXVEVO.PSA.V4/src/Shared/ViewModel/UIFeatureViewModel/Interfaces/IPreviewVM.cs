/*
 * Contract for the preview feature view model. It has settable preview inputs such as color,
 * orientation, scale offset alignment, and source and target media sizes. It also exposes the
 * canvas view model, the preview toggle part with its checked state and tooltip, install and
 * about-click commands with their button texts, and a USB flag.
 */
using System.Xml.Linq;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using System.Windows.Input;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces
{
    public interface IPreviewVM : IViewModelBase
    {
        XName Color { get; set; }
        XName Orientation { get; set; }
        int MediaSizeHeight { get; set; }
        int MediaSizeWidth { get; set; }

        XName ScaleOffsetAlignment { get; set; }

        string TargetMediaSizeDisplayName { get; set; }

        IPreviewCanvasVM PreviewCanvasVM { get; }
        int TargetMediaSizeHeight { get; set; }
        int TargetMediaSizeWidth { get; set; }

        IFeaturePartViewModel PreviewTogglePart { get; }

        /// <summary>
        /// PreviewToggleTooltipVisibility and VirtualPrinterClickEnabledMessageVisibility are
        /// strings, not bools or Visibility values.
        /// </summary>
        string PreviewToggleTooltipVisibility { get; }

        ICommand InstallClickCommand { get; set; }
        string InstallClickCommandButton { get;  }

        string PreviewToggleTooltip { get; set; }
        bool PreviewToggleIsChecked {  get; set; }
        string AboutHPClickButton { get; }
        ICommand AboutHPClickCommand { get; set; }
        bool AboutHPClickVisibility { get;  }
        bool IsUsbEnabled { get; set; }
        string VirtualPrinterClickEnabledMessageVisibility { get; }

        /// <summary>
        /// Initialize receives the page and canvas view models alongside the event args;
        /// PreviewCanvasVM has no setter.
        /// </summary>
        void Initialize(IPrinterExtensionEventArgsBase args, IPreviewPageVM previewPageVm, IPreviewCanvasVM previewCanvasVm);

        bool IsPreviewToggleEnabled();

        void SetPrintTicketToPreviewMode();

        void UnInitialize();
        bool IsVirtualPrinterClickEnabled();
    }
}
