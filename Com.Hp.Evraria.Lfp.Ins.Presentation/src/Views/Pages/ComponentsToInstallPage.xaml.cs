using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    public class ComponentsToInstallPage : UserControl, IComponentConnector
    {
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock SelectedPrinterId;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock SelectedModelId;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal DataGrid ComponentsToInstallDataGridId;
        private bool _contentLoaded;

        public ComponentsToInstallPage()
        {
            InitializeComponent();
        }

        private void ComponentsToInstallDataGridId_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var previousTraversalRequest = new TraversalRequest(FocusNavigationDirection.Next);
            var nextTraversalRequest = new TraversalRequest(FocusNavigationDirection.Previous);

            UIElement elementHasFocus = Keyboard.FocusedElement as UIElement;

            if (Keyboard.IsKeyDown(Key.Tab) || Keyboard.IsKeyDown(Key.Down))
            {
                elementHasFocus.MoveFocus(previousTraversalRequest);
                e.Handled = true;
            }

            if (Keyboard.IsKeyDown(Key.Up) || (Keyboard.IsKeyDown(Key.Tab) && Keyboard.IsKeyDown(Key.LeftShift)))
            {
                elementHasFocus.MoveFocus(nextTraversalRequest);
                e.Handled = true;
            }

            /*When we hit space "select" the row currently highlighted*/
            if (Keyboard.IsKeyDown(Key.Space))
            {
                var dataGrid = sender as DataGrid;
                if (dataGrid == null)
                {
                    return;
                }

                dataGrid.SelectedValue = dataGrid.CurrentItem;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            var uri = new System.Uri("/HPLargeFormatInstaller;component/views/pages/componentstoinstallpage.xaml", System.UriKind.Relative);
            Application.LoadComponent(this, uri);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    SelectedPrinterId = (TextBlock)target;
                    break;
                case 2:
                    SelectedModelId = (TextBlock)target;
                    break;
                case 3:
                    ComponentsToInstallDataGridId = (DataGrid)target;
                    ComponentsToInstallDataGridId.PreviewKeyDown += ComponentsToInstallDataGridId_PreviewKeyDown;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
