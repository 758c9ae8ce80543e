/*
 * Hosts a message panel and, when its content grid turns visible, moves keyboard focus onto the
 * close button icon. It also re-raises the close button's click as the CloseClick event. A
 * Visibility callback is registered on each Loaded and removed on each Unloaded, and the token is
 * kept in a field so that each removal matches the callback that was added.
 */
#pragma warning disable CS0105

using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Web;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.Win32;
namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public sealed partial class ConstraintMessageBox : UserControl
    {
        /// <summary>
        /// Token returned by RegisterPropertyChangedCallback. Unloaded needs it to remove exactly
        /// the callback that Loaded added, and each Loaded overwrites it.
        /// </summary>
        private long _visibilityChangedToken;

        public event RoutedEventHandler CloseClick;

        public ConstraintMessageBox()
        {
            this.InitializeComponent();
            Loaded += ConstraintMessageBox_Loaded;
            Unloaded += ConstraintMessageBox_Unloaded;
        }

        private void ConstraintMessageBox_Loaded(object sender, RoutedEventArgs e)
        {
            _visibilityChangedToken = ui_MessageContentGrid.RegisterPropertyChangedCallback(
                UIElement.VisibilityProperty, OnMessageContentGridVisibilityChanged);
        }

        private void ConstraintMessageBox_Unloaded(object sender, RoutedEventArgs e)
        {
            ui_MessageContentGrid.UnregisterPropertyChangedCallback(
                UIElement.VisibilityProperty, _visibilityChangedToken);
        }

        private void OnMessageContentGridVisibilityChanged(DependencyObject sender, DependencyProperty dp)
        {
            // The callback fires on every Visibility change, so hiding the grid must not move
            // focus; only a change to Visible does.
            if (ui_MessageContentGrid.Visibility != Visibility.Visible)
                return;

            // Uses the Programmatic focus state, and the returned operation is not awaited.
            FocusManager.TryFocusAsync(ConstraintMessageCloseButtonIcon, FocusState.Programmatic);
        }

        private void OnCloseClicked(object sender, RoutedEventArgs e)
        {
            CloseClick?.Invoke(sender, e);
        }
    }
}
