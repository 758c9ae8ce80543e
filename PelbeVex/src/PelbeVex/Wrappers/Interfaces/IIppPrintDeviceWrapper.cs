/*
 * Wraps an IPP print device that is set up from either an IppPrintDevice or a printer name. It
 * then reads and sets printer attributes, either as dictionaries keyed by attribute name or as raw
 * buffers. It also queries PDF and PDL limits and passthrough support, and refreshes device
 * capabilities. Host, URI, device kind, fax flag and the user default print ticket come through
 * properties.
 */
using System;
using System.Collections.Generic;
using Windows.Devices.Printers;
using Windows.Foundation.Collections;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace PelbeVex.Wrappers.Interfaces;

public interface IIppPrintDeviceWrapper
{
    string DnsSafeHost { get; }
    string AbsoluteUri { get; }
    bool CanModifyUserDefaultPrintTicket { get; }
    IppPrintDeviceKind DeviceKind { get; }
    bool IsIppFaxOutPrinter { get; }
    string PrinterName { get; }
    Uri PrinterUri { get; }
    IWorkflowPTWrapper UserDefaultPrintTicket { get; set; }

    void Initialize(IppPrintDevice printer);
    void Initialize(string printerName);
    IBuffer GetPrinterAttributesAsBuffer(IEnumerable<string> attributeNames);
    IDictionary<string, IppAttributeValue> GetPrinterAttributes(IEnumerable<string> attributeNames);
    IppSetAttributesResult SetPrinterAttributesFromBuffer(IBuffer printerAttributesBuffer);
    IppSetAttributesResult SetPrinterAttributes(IEnumerable<KeyValuePair<string, IppAttributeValue>> printerAttributes);
    ulong GetMaxSupportedPdfSize();
    string GetMaxSupportedPdfVersion();
    bool IsPdlPassthroughSupported(string pdlContentType);
    PdlPassthroughProvider GetPdlPassthroughProvider();
    void RefreshPrintDeviceCapabilities();
    string GetMaxSupportedPdlVersion(string pdlContentType);
}
