/*
 * Contract for returning the PT stream as a string and for asynchronously updating a workflow PT
 * from PDL modification arguments, a document format and a device property bag.
 */
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace WorkflowManager.Interfaces
{
    public interface IPTManipulator
    {
        string getPtStream();
        System.Threading.Tasks.Task<bool> UpdateWorkflowPTAsync(
            IPdlModificationEventArgsWrapper args,
            string documentFormat,
            IXmlDevicePropertyBagWrapper dpb);
    }
}
