/*
 * Plain user control for warning messages; its constructor only loads the XAML content.
 */
using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public sealed partial class WarningMessageBox : UserControl
    {
        public WarningMessageBox()
        {
            this.InitializeComponent();
        }
    }
}
