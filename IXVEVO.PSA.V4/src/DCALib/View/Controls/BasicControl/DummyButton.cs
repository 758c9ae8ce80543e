/*
 * A button that drops itself out of tab navigation the first time it receives focus, after the
 * base focus handling runs.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public sealed class DummyButton : Button
    {
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            IsTabStop = false;
        }
    }
}
