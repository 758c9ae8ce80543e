/*
 * Code-behind for a WPF printer discovery page that manages default selection and keyboard
 * navigation. When a data grid loses its selection, the first row is selected again. In the grid,
 * Tab jumps to whichever manual-add hyperlink is visible, Up and Down move focus to the previous
 * or next element, and Space selects the current row. Return checks a radio button.
 */
namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using log4net;

    /// <summary>
    /// Interaction logic for DiscoveryPrintersPage.xaml
    /// </summary>
    public partial class DiscoveryPrintersPage : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveryPrintersPage"/> class.
        /// </summary>
        public DiscoveryPrintersPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Event hander for table grid selection.
        /// </summary>
        /// <param name="sender">The sender instance</param>
        /// <param name="e">The selection change event arguments.</param>
        private void FirstDefault_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Non-grid senders are ignored, so the handler only acts on a DataGrid.
            if (!(sender is DataGrid dataGrid))
            {
                return;
            }

            // A cleared selection is replaced by row 0, so the grid keeps a selected row whenever
            // its selection is emptied.
            if (dataGrid.SelectedValue == null)
            {
                dataGrid.SelectedIndex = 0;
                e.Handled = true;
            }
        }

        private void DiscoveryByNetDataGridId_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Both traversal requests are built up front. Up and Down use them to move focus
            // between elements, not between rows.
            TraversalRequest tRequestUp = new TraversalRequest(FocusNavigationDirection.Previous);
            TraversalRequest tRequestDown = new TraversalRequest(FocusNavigationDirection.Next);
            UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;

            // Tab is marked handled even when neither hyperlink is visible, so focus then stays
            // where it is.
            if (e.Key == Key.Tab)
            {
                if (this.AddPrinterManuallyOne.Visibility == Visibility.Visible)
                {
                    this.AddPrinterManuallyOneHyperlink.Focus();
                }
                else if (this.AddPrinterManuallyTwo.Visibility == Visibility.Visible)
                {
                    this.AddPrinterManuallyTwoHyperlink.Focus();
                }

                e.Handled = true;
            }

            // Arrow keys are read from the live keyboard state, not from e.Key.
            if (Keyboard.IsKeyDown(Key.Down))
            {
                keyboardFocus.MoveFocus(tRequestDown);
                e.Handled = true;
            }

            if (Keyboard.IsKeyDown(Key.Up))
            {
                keyboardFocus.MoveFocus(tRequestUp);
                e.Handled = true;
            }

            // Space copies the row that holds cell focus into the selection. e.Handled is left
            // unset here.
            if (Keyboard.IsKeyDown(Key.Space))
            {
                if (!(sender is DataGrid dataGrid))
                {
                    return;
                }

                dataGrid.SelectedValue = dataGrid.CurrentItem;
            }
        }

        private void RadioButton_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is RadioButton radioButton))
            {
                return;
            }

            // Return checks the radio button and is marked handled so it goes no further.
            if (Keyboard.IsKeyDown(Key.Return))
            {
                radioButton.IsChecked = true;
                e.Handled = true;
            }
        }
    }
}
