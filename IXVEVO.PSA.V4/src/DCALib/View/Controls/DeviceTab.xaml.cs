/*
 * DeviceTab's constructor only calls InitializeComponent, which builds the control's content as
 * declared in its XAML markup.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;

namespace IXVEVO.PSA.V4.DCALib.View.Controls
{
    public sealed partial class DeviceTab
    {
        public DeviceTab()
        {
            this.InitializeComponent();
        }
    }
}
