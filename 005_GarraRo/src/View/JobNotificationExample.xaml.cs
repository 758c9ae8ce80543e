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

            // Only these three attributes are requested, so the indexer below relies on each key
            // being present in the returned dictionary.
            result = printer?.GetPrinterAttributes(printerAttributes);

            if (result != null)
            {
                // Indexing throws KeyNotFoundException if the printer omits an attribute; a null
                // value is tolerated by the null checks that follow.
                IppAttributeValue printerState = result["printer-state"];
                IppAttributeValue printerStateReasons = result["printer-state-reasons"];
                IppAttributeValue printerStateMessage = result["printer-state-message"];
                // Only the first value of each multi-valued attribute is shown; an empty array
                // gives the element type's default.
                PrinterState.Text = printerState?.GetEnumArray()?.FirstOrDefault().ToString();
                PrinterStateReasons.Text = printerStateReasons?.GetTextWithoutLanguageArray()?.FirstOrDefault().ToString();
                PrinterStateMessage.Text = printerStateMessage?.GetKeywordArray()?.FirstOrDefault().ToString();
            }
        }
    }
}
