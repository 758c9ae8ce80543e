/*
 * Adapts a WorkflowPrintTicket behind an interface. Its asynchronous calls are turned into
 * blocking ones, and the ticket's features, parameter initializers and capabilities are returned
 * in wrapper objects. The wrapped ticket remains reachable through PrintTicket for callers that
 * need the raw type.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Threading.Tasks;
using Windows.Data.Xml.Dom;
using Windows.Graphics.Printing.PrintTicket;

namespace PelbeVex.Wrappers
{
    public class WorkflowPTWrapper : IWorkflowPTWrapper
    {
        private readonly WorkflowPrintTicket _pt;
        /// <summary>
        /// Created on first access to PageMediaSizeFeature and reused after that.
        /// </summary>
        private IPTFeatureWrapper _pageMediaSizeFeature;

        public WorkflowPTWrapper(WorkflowPrintTicket pt)
        {
            _pt = pt;

            //Threading can be an issue when calling non UI thread.
            PrintTicketCapabilities capabilities = _pt.GetCapabilities();
        }

        public IPTValidationResultWrapper Validate()
        {
            // Blocks the calling thread until validation completes. A fault surfaces from Wait as
            // an AggregateException.
            Task<WorkflowPrintTicketValidationResult> validatePrintTicketResult = _pt.ValidateAsync().AsTask();
            validatePrintTicketResult.Wait();
            return new PTValidationResultWrapper(validatePrintTicketResult.Result);
        }

        public void NotifyXmlChanged()
        {
            // Blocks until the ticket has processed its XML changes. Call it after editing the
            // ticket XML and before reading dependent state.
            _pt.NotifyXmlChangedAsync().AsTask().Wait();
        }

        public string GetXml()
        {
            return _pt.XmlNode.GetXml();
        }

        public IPTFeatureWrapper GetFeature(string name, string xmlNamespace)
        {
            // Returns a new wrapper on each call, even for the same feature.
            return new PTFeatureWrapper(_pt.GetFeature(name, xmlNamespace));
        }

        public IPTParamInitWrapper SetParameterInitializerAsInteger(string name, string xmlNamespace, int integerValue)
        {
            return new PTParamInitWrapper(_pt.SetParameterInitializerAsInteger(name, xmlNamespace, integerValue));
        }

        public IPTParamInitWrapper SetParameterInitializerAsString(string name, string xmlNamespace, string stringValue)
        {
            return new PTParamInitWrapper(_pt.SetParameterInitializerAsString(name, xmlNamespace, stringValue));
        }

        public IPTParamInitWrapper GetParameterInitializer(string name, string xmlNamespace)
        {
            return new PTParamInitWrapper(_pt.GetParameterInitializer(name, xmlNamespace));
        }

        public string GetCapabilitiesXml()
        {
            // Requests the capabilities again on every call, so the result reflects the ticket's
            // current state.
            return _pt.GetCapabilities().XmlNode.GetXml();
        }

        public IPTFeatureWrapper PageMediaSizeFeature
        {
            get
            {
                // The first read wraps the feature and stores it. Later reads return that same
                // wrapper instance.
                return _pageMediaSizeFeature ?? (_pageMediaSizeFeature = new PTFeatureWrapper(_pt.PageMediaSizeFeature));
            }
        }

        public IXmlNode PrintTicketXmlNode
        {
            get
            {
                return _pt.XmlNode;
            }
        }

        public IXmlNode GetCapabilitiesXmlNode()
        {
            // Like GetCapabilitiesXml, this fetches capabilities anew on each call.
            return _pt.GetCapabilities().XmlNode;
        }

        public WorkflowPrintTicket PrintTicket
        {
            get { return _pt; }
        }
    }
}
