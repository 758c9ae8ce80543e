/*
 * Code-behind for a popup control; the constructor only loads its XAML.
 */
using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent;

public sealed partial class DisablePreviewPopup : UserControl
{
    public DisablePreviewPopup()
    {
        InitializeComponent();
    }
}
