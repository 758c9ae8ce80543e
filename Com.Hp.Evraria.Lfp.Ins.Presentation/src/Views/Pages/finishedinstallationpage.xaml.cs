using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Navigation;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views.Pages
{
    public class FinishedInstallationPage : UserControl, IComponentConnector
    {
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock InstallationComplete;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock SelectedPrinter;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock SelectedModel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock ErrorTitle;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal StackPanel IFeaturesSuccessfullyInstalled;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ListBox InstallationComponentsReadyInstalled;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal StackPanel FeaturesDowngrade;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ListBox InstallationComponentsDowngrade;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal StackPanel FeaturesUnsuccessfullyInstalled;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ListBox InstallationComponentsFailInstalled;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal StackPanel FeaturesCanceledByInstallation;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ListBox InstallationComponentsCanceledByInstallation;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal StackPanel FeaturesCanceledByUser;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ListBox InstallationComponentsCancelledByUser;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBlock ErrorInfoTextBlock;
        private bool _contentLoaded;

        public FinishedInstallationPage()
        {
            InitializeComponent();
            this.Loaded += FinishedInstallationPage_Loaded;
        }

        private void FinishedInstallationPage_Loaded(object sender, RoutedEventArgs e)
        {
            BuildErrorInfoText();
        }

        private void BuildErrorInfoText()
        {
            if (ErrorInfoTextBlock == null)
                return;
            string hyperlinkI = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litInstallationError");
            string hyperlink = ServiceLocator.GetService<ILiteralStringLocator>().GetStringNames("litSupportPage");

            var link = new Hyperlink
            {
                NavigateUri = new System.Uri("https://support.printvendor.example/")
            };

            link.RequestNavigate += (s, args) =>
            {
                Process.Start(new ProcessStartInfo(args.Uri.AbsoluteUri) { UseShellExecute = true });
                args.Handled = true;
            };

            string fullText = string.Format(hyperlinkI, hyperlink);
            string[] parts = fullText.Split(new[] { hyperlink }, System.StringSplitOptions.None);

            ErrorInfoTextBlock.Inlines.Clear();
            ErrorInfoTextBlock.Inlines.Add(new Run { Text = parts[0] });

            link.Inlines.Add(new Run { Text = hyperlink });
            ErrorInfoTextBlock.Inlines.Add(link);

            ErrorInfoTextBlock.Inlines.Add(new Run { Text = parts.Length > 1 ? parts[1] : string.Empty });
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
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
            var uri = new System.Uri("/HPLargeFormatInstaller;component/views/pages/finishedinstallationpage.xaml", System.UriKind.Relative);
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
                    InstallationComplete = (TextBlock)target;
                    break;
                case 2:
                    SelectedPrinter = (TextBlock)target;
                    break;
                case 3:
                    SelectedModel = (TextBlock)target;
                    break;
                case 4:
                    ErrorTitle = (TextBlock)target;
                    break;
                case 5:
                    IFeaturesSuccessfullyInstalled = (StackPanel)target;
                    break;
                case 6:
                    InstallationComponentsReadyInstalled = (ListBox)target;
                    break;
                case 7:
                    FeaturesDowngrade = (StackPanel)target;
                    break;
                case 8:
                    InstallationComponentsDowngrade = (ListBox)target;
                    break;
                case 9:
                    FeaturesUnsuccessfullyInstalled = (StackPanel)target;
                    break;
                case 10:
                    InstallationComponentsFailInstalled = (ListBox)target;
                    break;
                case 11:
                    FeaturesCanceledByInstallation = (StackPanel)target;
                    break;
                case 12:
                    InstallationComponentsCanceledByInstallation = (ListBox)target;
                    break;
                case 13:
                    FeaturesCanceledByUser = (StackPanel)target;
                    break;
                case 14:
                    InstallationComponentsCancelledByUser = (ListBox)target;
                    break;
                case 15:
                    ErrorInfoTextBlock = (TextBlock)target;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
