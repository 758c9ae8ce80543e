/*
 * On the first run for a queue, sets the ticket's JobPageOrder option to psk:Standard. On later
 * runs the ticket is left unchanged. The capabilities document and property bag parameters are
 * accepted but not read here.
 */
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.PTManipulatorFeatures.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex.PTManipulatorFeatures
{
    public class OverrideDefaultPageOrder : ITicketInitializationWorkaround
    {
        private readonly IPersistenceManager _persistenceManager;
        private readonly IXmlManager _xmlManager;

        public OverrideDefaultPageOrder(IPersistenceManager persistenceManager, IXmlManager xmlManager)
        {
            _persistenceManager = persistenceManager;
            _xmlManager = xmlManager;
        }
        public void ApplyFix(XmlDocument ptDoc, string queueName, XmlDocument pc = null, IXmlDevicePropertyBagWrapper dpb = null)
        {
            //if shared queue and is first run then set to standard
            if (_persistenceManager.IsFirstRun(queueName))
            {
                // Declares the psk, psf and psk12 prefixes used by the selectors below.
                const string nss = @"xmlns:psk=""http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords"" xmlns:psf=""http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework"" xmlns:psk12=""http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12""";
        
                // A ticket without a JobPageOrder feature or its Option is left as it is.
                var xmlNode = _xmlManager.GetXmlNodeByNameNS(ptDoc, @"psf:Feature [@name = 'psk:JobPageOrder']", nss)?.SelectSingleNodeNS("psf:Option", nss)?.Attributes.GetNamedItem("name");

                if (xmlNode != null)
                {
                    // Rewrites the option's name attribute, so the existing option now selects
                    // standard page order.
                    xmlNode.InnerText = "psk:Standard";
                }
            }
        }
    }
}
