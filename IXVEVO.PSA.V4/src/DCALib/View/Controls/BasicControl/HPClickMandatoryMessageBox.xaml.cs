/*
 * Code-behind for a message box control whose hyperlink click runs the install command of the
 * preview view model reached through the DataContext.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public sealed partial class HPClickMandatoryMessageBox : UserControl
    {
        public event RoutedEventHandler CloseClick;

        public HPClickMandatoryMessageBox()
        {
            this.InitializeComponent();
        }

        private void InstallClickHyperlink_Click(Hyperlink sender, HyperlinkClickEventArgs args)
        {
            if (this.DataContext is IMainWindowViewModel vm)
            {
                // Nothing happens when PreviewVM or its command is null or the command cannot run;
                // comparing with true turns the nullable result into a plain bool.
                if (vm.PreviewVM?.InstallClickCommand?.CanExecute(null) == true)
                {
                    // The command is queued on the control's dispatcher, not run inline, so it
                    // runs only after this click handler returns.
                    this.DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal,
                        () => vm.PreviewVM.InstallClickCommand.Execute(null));
                }

            }
        }
    }
}
