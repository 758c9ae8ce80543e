/*
 * Adjusts a print ticket document for a queue, using a second XmlDocument and a device property
 * bag wrapper.
 */
using Windows.Data.Xml.Dom;
using PelbeVex.Helpers.Xml.Interfaces;

namespace PelbeVex.PTManipulatorFeatures.Interfaces;

public interface ITicketInitializationWorkaround
{
    void ApplyFix(XmlDocument ptDoc, string queueName, XmlDocument pc, IXmlDevicePropertyBagWrapper dpb);
}
