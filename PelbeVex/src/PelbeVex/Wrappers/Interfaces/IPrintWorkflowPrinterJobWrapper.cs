/*
 * Reads and writes a workflow printer job: its id, printer, status and print ticket, plus its IPP
 * job attributes, which are read and written either as a name-to-value dictionary or as a raw
 * IBuffer.
 */
using System.Collections.Generic;
using Windows.Devices.Printers;
using Windows.Graphics.Printing.PrintTicket;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage.Streams;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintWorkflowPrinterJobWrapper
    {
        int JobId { get; }
        IIppPrintDeviceWrapper Printer { get; }

        PrintWorkflowPrinterJobStatus GetJobStatus();
        WorkflowPrintTicket GetJobPrintTicket();
        IBuffer GetJobAttributesAsBuffer(IEnumerable<string> attributeNames);
        IDictionary<string, IppAttributeValue> GetJobAttributes(IEnumerable<string> attributeNames);
        IppSetAttributesResult SetJobAttributesFromBuffer(IBuffer jobAttributesBuffer);
        IppSetAttributesResult SetJobAttributes(IEnumerable<KeyValuePair<string, IppAttributeValue>> jobAttributes);
        /// <summary>
        /// The returned dictionary implements the key-value sequence that SetJobAttributes takes,
        /// so it can be passed straight there.
        /// </summary>
        IDictionary<string, IppAttributeValue> ConvertPrintTicketToJobAttributes(WorkflowPrintTicket printTicket, string targetPdlFormat);
    }
}
