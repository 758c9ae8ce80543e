/*
 * Forwards every call to the capabilities-changed event args it is built with. A handler can read
 * the current capabilities and resources XML and push updated documents back through the same
 * args.
 */
using System.Collections.Generic;
using Windows.Data.Xml.Dom;
using Windows.Foundation;
using Windows.Graphics.Printing.PrintSupport;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class CapabilitiesChangedArgsWrapper : ICapabilitiesChangedArgsWrapper
    {
        /// <summary>
        /// Held for the wrapper's whole lifetime; if it is null, every member throws.
        /// </summary>
        private readonly PrintSupportPrintDeviceCapabilitiesChangedEventArgs _args;

        public CapabilitiesChangedArgsWrapper(PrintSupportPrintDeviceCapabilitiesChangedEventArgs args)
        {
            _args = args;
        }

        public string ResourceLanguage => _args.ResourceLanguage;

        /// <summary>
        /// The deferral lets the handler finish asynchronous work before the event completes, and
        /// Complete must be called on it when that work is done.
        /// </summary>
        public Deferral GetDeferral()
        {
            return _args.GetDeferral();
        }

        public XmlDocument GetCurrentPrintDeviceCapabilities()
        {
            return _args.GetCurrentPrintDeviceCapabilities();
        }

        public void UpdatePrintDeviceCapabilities(XmlDocument updatedPdc)
        {
            _args.UpdatePrintDeviceCapabilities(updatedPdc);
        }

        public XmlDocument GetCurrentPrintDeviceResources()
        {
            return _args.GetCurrentPrintDeviceResources();
        }

        public void UpdatePrintDeviceResources(XmlDocument updatedPdr)
        {
            _args.UpdatePrintDeviceResources(updatedPdr);
        }

        public void SetPrintDeviceCapabilitiesUpdatePolicy(PrintSupportPrintDeviceCapabilitiesUpdatePolicy updatePolicy)
        {
            _args.SetPrintDeviceCapabilitiesUpdatePolicy(updatePolicy);
        }

        public void SetSupportedPdlPassthroughContentTypes(IEnumerable<string> supportedPdlContentTypes)
        {
            _args.SetSupportedPdlPassthroughContentTypes(supportedPdlContentTypes);
        }
    }
}
