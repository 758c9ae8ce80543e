/*
 * Code-behind for a simple combo component whose view model exposes Part. Both handlers first move
 * focus to the constraint message box. One then clears Part.IsConstraintMessageVisibleChecked, and
 * the other scrolls this control's view to the message box named by Part.ConstraintMessageBoxName.
 */
using Microsoft.UI.Xaml.Controls;
using IXVEVO.PSA.V4.DCALib.Helpers;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using Microsoft.UI.Xaml;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl
{
    public sealed partial class SimpleComboControl : UserControl
    {
        public SimpleComboControl()
        {
            this.InitializeComponent();
        }
        private void ConstraintMessageBox_Click(object sender, RoutedEventArgs e)
        {
            UserControlHelper.FocusConstraintMessageBox(this);
            // Focus moves before this type check, so it happens even when the DataContext is not
            // an ISimpleComboComponentVM; only the flag update depends on the check.
            if (this.DataContext is not ISimpleComboComponentVM vm) return;

            ISimpleComboComponentVM? viewmodel = this.DataContext as ISimpleComboComponentVM;
            if (viewmodel != null)
            {
                viewmodel.Part.IsConstraintMessageVisibleChecked = false;
            }
        }
        private void ConstraintIcon_Click(object sender, RoutedEventArgs e)
        {
            UserControlHelper.FocusConstraintMessageBox(this);
            var curentUC = this;
            if (curentUC != null)
            {
                ISimpleComboComponentVM? viewmodel = curentUC.DataContext as ISimpleComboComponentVM;
                if (viewmodel != null)
                {
                    // Scrolling needs a Part with a non-empty box name; without one, only the
                    // focus step above takes effect.
                    if (viewmodel?.Part != null && !string.IsNullOrEmpty(viewmodel.Part.ConstraintMessageBoxName))
                    {
                        UserControlHelper.ScrollToConstraintMessageBox(viewmodel.Part.ConstraintMessageBoxName, curentUC);
                    }
                }

            }
        }
    }
}
