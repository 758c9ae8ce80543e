/*
 * Code-behind for a popup user control that only loads its XAML.
 */
using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent
{
    public partial class PresetPopupUpdate : UserControl
    {
        public PresetPopupUpdate()
        {
            InitializeComponent();
        }
    }
}
