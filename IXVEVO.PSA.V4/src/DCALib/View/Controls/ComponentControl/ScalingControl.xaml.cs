/*
 * Code-behind for a scaling component whose view model exposes PageScalingPartVM. Both handlers
 * first move focus to the constraint message box. One then clears
 * PageScalingPartVM.IsConstraintMessageVisibleChecked, and the other scrolls this control's view
 * to the message box named by ConstraintMessageBoxName.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using IXVEVO.PSA.V4.DCALib.Helpers;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl
{
    public sealed partial class ScalingControl : UserControl
    {     
        public ScalingControl()
        {
            this.InitializeComponent();
        }
        private void ConstraintMessageBox_Click(object sender, RoutedEventArgs e)
        {
            UserControlHelper.FocusConstraintMessageBox(this);
            // Focus moves before this type check, so it happens even when the DataContext is not
            // an IScalingComponentVM; only the flag update depends on the check.
            if (this.DataContext is not IScalingComponentVM vm) return;

            IScalingComponentVM? viewmodel = this.DataContext as IScalingComponentVM;
            if (viewmodel != null)
            {
                viewmodel.PageScalingPartVM.IsConstraintMessageVisibleChecked = false;
            }
        }
        private void ConstraintIcon_Click(object sender, RoutedEventArgs e)
        {
            UserControlHelper.FocusConstraintMessageBox(this);
            var curentUC = this;
            if (curentUC != null)
            {
                IScalingComponentVM? viewmodel = curentUC.DataContext as IScalingComponentVM;
                if (viewmodel != null)
                {
                    // Scrolling needs a PageScalingPartVM with a non-empty box name; without one,
                    // only the focus step above takes effect.
                    if (viewmodel?.PageScalingPartVM != null && !string.IsNullOrEmpty(viewmodel.PageScalingPartVM.ConstraintMessageBoxName))
                    {
                        UserControlHelper.ScrollToConstraintMessageBox(viewmodel.PageScalingPartVM.ConstraintMessageBoxName, curentUC);
                    }
                }

            }           
        }
    }
}
