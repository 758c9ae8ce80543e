using GarraRo.ViewModel;
using Windows.Devices.Printers;
using Windows.UI.Popups;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Windows.Media.Effects;
using System.Collections.Generic;
using RalbeTia;
using System.Linq;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace GarraRo.View
{
    public sealed partial class JobNotificationExample : Page
    {
        IPSALogger _log;
        public JobNotificationExample()
        {
            // The logger is created before InitializeComponent so it exists for any handler that
            // runs during page setup.
            _log = new WELRATIXLogger("PSA");
            this.InitializeComponent();
        }
        IDictionary<string, IppAttributeValue> result;

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            _log.I(() => "JobNotificationExample: OnNavigatedTo");
            // Any other parameter type yields null and the page keeps its empty text blocks.
            IppPrintDevice printer = e.Parameter as IppPrintDevice;
            if(printer !=null )
            {
                OnSessionJobNotification(printer);
            }
            base.OnNavigatedTo(e);
        }
        private void OnSessionJobNotification(IppPrintDevice printer)
        {
            List<string> printerAttributes = new List<string>();
            printerAttributes.Add("printer-state");
            printerAttributes.Add("printer-state-reasons");
            printerAttributes.Add("printer-state-message");

            // Only these three attributes are requested; a printer may still omit optional ones
            // from the returned dictionary.
            result = printer?.GetPrinterAttributes(printerAttributes);

            if (result != null)
            {
                // An attribute the printer omits yields null, which is tolerated by the null
                // checks that follow.
                result.TryGetValue("printer-state", out IppAttributeValue printerState);
                result.TryGetValue("printer-state-reasons", out IppAttributeValue printerStateReasons);
                result.TryGetValue("printer-state-message", out IppAttributeValue printerStateMessage);
                // Only the first value of each multi-valued attribute is shown; an empty array
                // gives the element type's default.
                PrinterState.Text = printerState?.GetEnumArray()?.FirstOrDefault().ToString();
                PrinterStateReasons.Text = printerStateReasons?.GetKeywordArray()?.FirstOrDefault().ToString();
                PrinterStateMessage.Text = printerStateMessage?.GetTextWithoutLanguageArray()?.FirstOrDefault().ToString();
            }
        }
    }
}
