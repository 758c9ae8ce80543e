/*
 * Color adjustment popup contract. It holds original and modified WriteableBitmap previews and
 * four integer sliders for lightness, red, green and blue, with shared read-only MinValue,
 * MaxValue and Step. It also has a settable duplicate flag and a Reset method.
 */
using Microsoft.UI.Xaml.Media.Imaging;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    public interface IUIColorAdjustmentsPopupVM : IFeaturePopupViewModelBase
    {
        WriteableBitmap OriginalImageSource { get; }
        WriteableBitmap ModifiedImageSource { get; }
        int LightnessSliderValue { get; set; }
        int RedSliderValue { get; set; }
        int GreenSliderValue { get; set; }
        int BlueSliderValue { get; set; }
        int MaxValue { get; }
        int MinValue { get; }
        int Step { get; }

        bool IsOptionDuplicated { get; set; }

        void Reset();
    }
}
