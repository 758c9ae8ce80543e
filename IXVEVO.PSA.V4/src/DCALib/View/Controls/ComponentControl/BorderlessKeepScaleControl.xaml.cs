/*
 * Code-behind for a borderless display control; it adds no logic beyond loading its XAML layout in
 * the constructor.
 */
#nullable enable

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl
{
    public sealed partial class BorderlessKeepScaleControl : UserControl
    {
        public BorderlessKeepScaleControl()
        {
            this.InitializeComponent();
        }
    }
}
