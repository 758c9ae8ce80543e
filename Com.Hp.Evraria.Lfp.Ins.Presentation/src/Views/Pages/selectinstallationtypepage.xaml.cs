using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    public class SelectInstallationTypePage : UserControl, IComponentConnector
    {
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock ComponentsToInstall;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock SelectedPrinter;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock SelectedModel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ItemsControl EasyInstallationList;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock FirmwareWarningTB;
        private bool _contentLoaded;

        public SelectInstallationTypePage()
        {
            InitializeComponent();
            BuildFirmwareVersionWarningText();
        }

        private void BuildFirmwareVersionWarningText()
        {
            string hyperlinkI = Infrastructure.Services.ServiceLocator.GetService<Infrastructure.Services.ILiteralStringLocator>().GetStringNames("litFirmwareHyperlink");

            var link = new Hyperlink
            {
                NavigateUri = new System.Uri("https://support.printvendor.example/")
            };

            link.RequestNavigate += (sender, e) =>
            {
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
                e.Handled = true;
            };

            link.Inlines.Add(new Run { Text = hyperlinkI });

            FirmwareWarningTB.Inlines.Add(link);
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
            var uri = new System.Uri("/HPLargeFormatInstaller;component/views/pages/selectinstallationtypepage.xaml", System.UriKind.Relative);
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
                    ComponentsToInstall = (TextBlock)target;
                    break;
                case 2:
                    SelectedPrinter = (TextBlock)target;
                    break;
                case 3:
                    SelectedModel = (TextBlock)target;
                    break;
                case 4:
                    EasyInstallationList = (ItemsControl)target;
                    break;
                case 5:
                    FirmwareWarningTB = (TextBlock)target;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
