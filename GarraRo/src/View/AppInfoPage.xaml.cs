using GarraRo.ViewModel;
using Microsoft.UI.Xaml.Controls;

namespace GarraRo.View
{
    /// <summary>
    /// The app's page for a launch: the settings of AppConfig.xml (logging, dumping, PDC time-out);
    /// OK writes them, Open logs opens the app's folder.
    /// </summary>
    public sealed partial class AppInfoPage : Page
    {
        public AppInfoPage()
        {
            this.InitializeComponent();
            DataContext = new AppInfoViewModel();
        }
    }
}
