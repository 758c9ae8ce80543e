/*
 * Code-behind for a default-value display that only loads its XAML layout; the shown value comes
 * entirely from the markup.
 */
#nullable enable

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl
{
    public sealed partial class ShowDefaultValueControl : UserControl
    {
        public ShowDefaultValueControl()
        {
            this.InitializeComponent();
        }
    }
}
