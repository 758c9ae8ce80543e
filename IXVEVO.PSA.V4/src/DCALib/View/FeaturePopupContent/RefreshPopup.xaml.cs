/*
 * Code-behind for a sealed popup user control whose constructor only builds its XAML-defined
 * content with InitializeComponent.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent
{
    public sealed partial class RefreshPopup : UserControl
    {
        public RefreshPopup()
        {
            this.InitializeComponent();
        }
    }
}
