/*
 * Code-behind for a WPF connection-type page that sets initial keyboard focus and handles keys
 * itself. Tab or Down moves focus forward, and Up or Shift+Tab moves it back. Space selects the
 * current row when the sender is a data grid, and Return checks a radio button.
 */
namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using log4net;

    /// <summary>
    /// Interaction logic for SelectConnectionTypePage.xaml
    /// </summary>
    public partial class SelectConnectionTypePage : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectConnectionTypePage"/> class.
        /// </summary>
        public SelectConnectionTypePage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// User control loaded event.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Event arguments.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus goes to the host/IP field as soon as the page loads.
            Keyboard.Focus(this.IpHostnameMaintenanceTextBlockId);
        }

        private void PrinterToFileComboBoxId_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TraversalRequest tRequestUp = new TraversalRequest(FocusNavigationDirection.Previous);
            TraversalRequest tRequestDown = new TraversalRequest(FocusNavigationDirection.Next);
            UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;

            // Each matching key moves focus one element and marks the event handled, so the
            // control's own key handling is skipped.
            if (Keyboard.IsKeyDown(Key.Tab) || Keyboard.IsKeyDown(Key.Down))
            {
                keyboardFocus.MoveFocus(tRequestDown);
                e.Handled = true;
            }

            // Only the left Shift key counts for backward Tab.
            if (Keyboard.IsKeyDown(Key.Up) || (Keyboard.IsKeyDown(Key.Tab) && Keyboard.IsKeyDown(Key.LeftShift)))
            {
                keyboardFocus.MoveFocus(tRequestUp);
                e.Handled = true;
            }

            // Space changes the selection only when the sender is a DataGrid, by copying its
            // current item into the selection.
            if (Keyboard.IsKeyDown(Key.Space))
            {
                if (!(sender is DataGrid dataGrid))
                {
                    return;
                }

                dataGrid.SelectedValue = dataGrid.CurrentItem;
            }
        }

        private void ConnectionTypePrinter_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is RadioButton radioButton))
            {
                return;
            }

            // Return checks the radio button and is marked handled so it does not reach other
            // handlers.
            if (Keyboard.IsKeyDown(Key.Return))
            {
                radioButton.IsChecked = true;
                e.Handled = true;
            }
        }
    }
}
