/*
 * Code-behind for a page that drives keyboard handling on its data grid. Tab or Down moves focus
 * forward, Up or Left Shift with Tab moves it back, and Space selects the grid's current row.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    /// <summary>
    /// Interaction logic for ComponentsToUpgradePage.xaml
    /// </summary>
    public partial class ComponentsToUpgradePage : UserControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ComponentsToUpgradePage()
        {
            InitializeComponent();
        }

        #region Private Methods

        private void ComponentsToUpgradeDataGridId_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Zero cast to FocusNavigationDirection is Next, so the request built from it moves
            // focus forward.
            int i = 0;
            FocusNavigationDirection pointer = FocusNavigationDirection.Previous;
            // Next navigation request.
            var keyboardNavigationRequest = new  TraversalRequest((FocusNavigationDirection)i);

            var keyboardNavigationPreviousRequest = new TraversalRequest(pointer);
            var focusedItem = Keyboard.FocusedElement as UIElement;

            // Using the Tab or Down-Arrow key.
            if (Keyboard.IsKeyDown(Key.Tab) || Keyboard.IsKeyDown(Key.Down))
            {
                // Both blocks can run on one key press, and each moves focus from the element that
                // was focused when the handler started.
                focusedItem.MoveFocus(keyboardNavigationRequest);
                // Marking the event handled keeps the grid from also running its own handling of
                // the key.
                e.Handled = true;
            }

            if (Keyboard.IsKeyDown(Key.Up) || (Keyboard.IsKeyDown(Key.Tab) && Keyboard.IsKeyDown(Key.LeftShift)))
            {
                focusedItem.MoveFocus(keyboardNavigationPreviousRequest);
                e.Handled = true;
            }

            if(Keyboard.IsKeyDown(Key.Space))
            {
                if(!(sender is DataGrid dataGrid))
                {
                    return;
                }

                // CurrentItem is the row holding the keyboard cursor, so Space makes that row the
                // selection.
                dataGrid.SelectedValue = dataGrid.CurrentItem;
            }
        }

        #endregion
    }
}
