/*
 * Contract for a renderer that processes an input stream for a given PdlOperation, counts the
 * pages of an XPS stream, exposes telemetry and PT data as strings, and sets up an IPP create-job
 * request that yields a PDL target stream.
 */
using PelbeVex.Wrappers.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using System.Threading.Tasks;
using Windows.Storage.Streams;
using Windows.Foundation;

namespace WorkflowManager.Interfaces
{
    public interface IRenderer
    {
        string GetTelemetryData { get; }
        string PtData { get; }

        IAsyncOperation<bool> ProcessStreamAsync(
            PdlOperation op, IInputStream istm, RendererData data, bool isPDFPassThrough);

        Task<IPrintWorkflowPdlTargetStreamWrapper> SetIppCreateJobRequestDelegate(
            IPdlModificationEventArgsWrapper args,
            string documentFormat,
            IXmlDevicePropertyBagWrapper propertyBag,
            string jobName,
            IOutputStream outputOverride);

        IAsyncOperation<uint> GetXPSNumberPages(IInputStream istm);
    }
}
