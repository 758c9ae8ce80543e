/*
 * Converts PDL asynchronously from an input stream to an output stream under a workflow print
 * ticket.
 */
using Windows.Foundation;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage.Streams;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintWorkflowPdlConverterWrapper
    {
        IAsyncAction ConvertPdlAsync(IWorkflowPTWrapper printTicket, IInputStream inputStream, IOutputStream outputStream);
        /// <summary>
        /// This overload also passes the host-based processing operations to the conversion.
        /// </summary>
        IAsyncAction ConvertPdlAsync(IWorkflowPTWrapper printTicket, IInputStream inputStream, IOutputStream outputStream, PdlConversionHostBasedProcessingOperations hostBasedProcessingOperations);
    }
}
