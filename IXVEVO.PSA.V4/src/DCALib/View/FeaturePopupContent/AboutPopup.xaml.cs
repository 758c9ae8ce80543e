/*
 * Code-behind for a popup control that only loads its XAML.
 */
using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent;

public sealed partial class AboutPopup : UserControl
{
    public AboutPopup()
    {
        InitializeComponent();
    }
    
}
