/*
 * A user control that displays a settable string by using itself as the data context for its
 * markup.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public sealed partial class MessageTextBlock : UserControl
    {
        public string InnerText { get; set; }
        public MessageTextBlock()
        {
            this.InitializeComponent();
            // Because the data context is the control itself, bindings in the markup resolve
            // against InnerText directly.
            this.DataContext = this;
        }
    }
}
