/*
 * Shows a consent page that reports the user's answer back to whoever navigated to it.
 * OnNavigatedTo stores the Action<bool> passed as the navigation parameter, and the accept and
 * decline handlers invoke it with true or false; without that parameter the clicks do nothing.
 */
using GarraRo.ViewModel;
using Windows.UI.Popups;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using System;
using Windows.Media.Effects;
using Windows.Storage;
using System.Runtime.InteropServices.WindowsRuntime;
using RalbeTia;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace GarraRo.View
{
    public sealed partial class PSAHostAppConnector : Page
    {
        IPSALogger _log;
        public PSAHostAppConnector()
        {
            _log = new WELRATIXLogger("PSA");
            this.InitializeComponent();
        }
        private Action<bool> _userConsentAction;
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            _log.I(() => "PSAHostAppConnector: OnNavigatedTo");
            // A parameter of any other type leaves the field unchanged, so a callback from an
            // earlier navigation to this same instance stays in place.
            if (e.Parameter != null && e.Parameter is Action<bool>)
            {
                _userConsentAction = e.Parameter as Action<bool>;
            }
            base.OnNavigatedTo(e);
        }
        void Accept_clicked(object sender, RoutedEventArgs e)
        {
            if (_userConsentAction != null)
            {
                _userConsentAction.Invoke(true);
            }

        }
       /// <summary>
       /// Each click invokes the callback again, so repeated clicks report repeated answers.
       /// </summary>
       void Declien_clicked(object sender, RoutedEventArgs e)
        {
            if (_userConsentAction != null)
            {
                _userConsentAction.Invoke(false);
            }

        }
    }
}
