/*
 * Wraps one IPP printer, found by name or passed in, and forwards attribute reads and writes,
 * print ticket access and PDF and PDL capability queries to it. The parameterless constructor
 * leaves the printer unset, so one Initialize overload must run before any other member.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using Windows.Storage.Streams;
using Windows.Devices.Printers;
using Windows.Foundation;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around IppPrintDevice
    /// </summary>
    public class IppPrintDeviceWrapper : IIppPrintDeviceWrapper
    {
        /// <summary>
        /// Null until Initialize runs; every member reads it directly, so a call made before
        /// Initialize throws NullReferenceException.
        /// </summary>
        private IppPrintDevice _printer;

        public IppPrintDeviceWrapper()
        {
        }

        public void Initialize(string printerName)
        {
            // Calling Initialize again replaces the printer this wrapper points at.
            _printer = IppPrintDevice.FromPrinterName(printerName);
        }

        public void Initialize(IppPrintDevice printer)
        {
            _printer = printer;
        }

        /// <summary>
        /// Both values read the printer's URI: DnsSafeHost gives only the host name, with IPv6
        /// brackets removed, and AbsoluteUri gives the whole URI.
        /// </summary>
        public string DnsSafeHost => _printer.PrinterUri.DnsSafeHost;

        public string AbsoluteUri => _printer.PrinterUri.AbsoluteUri;

        public bool CanModifyUserDefaultPrintTicket => _printer.CanModifyUserDefaultPrintTicket;

        public IppPrintDeviceKind DeviceKind => _printer.DeviceKind;

        public bool IsIppFaxOutPrinter => _printer.IsIppFaxOutPrinter;

        public string PrinterName => _printer.PrinterName;

        public Uri PrinterUri => _printer.PrinterUri;
        /// <summary>
        /// The getter wraps the printer's current default ticket in a new wrapper on each read, and
        /// the setter stores the print ticket held inside the given wrapper.
        /// </summary>
        public IWorkflowPTWrapper UserDefaultPrintTicket 
        { 
            get => new WorkflowPTWrapper(_printer.UserDefaultPrintTicket);
            set => _printer.UserDefaultPrintTicket = value.PrintTicket; 
        }

        public IBuffer GetPrinterAttributesAsBuffer(IEnumerable<string> attributeNames)
        {
            return _printer.GetPrinterAttributesAsBuffer(attributeNames);
        }

        public IDictionary<string, IppAttributeValue> GetPrinterAttributes(IEnumerable<string> attributeNames)
        {
            return _printer.GetPrinterAttributes(attributeNames);
        }

        public IppSetAttributesResult SetPrinterAttributesFromBuffer(IBuffer printerAttributesBuffer)
        {
            return _printer.SetPrinterAttributesFromBuffer(printerAttributesBuffer);
        }

        public IppSetAttributesResult SetPrinterAttributes(IEnumerable<KeyValuePair<string, IppAttributeValue>> printerAttributes)
        {
            return _printer.SetPrinterAttributes(printerAttributes);
        }

        public ulong GetMaxSupportedPdfSize()
        {
            return _printer.GetMaxSupportedPdfSize();
        }

        public string GetMaxSupportedPdfVersion()
        {
            return _printer.GetMaxSupportedPdfVersion();
        }

        /// <summary>
        /// Takes a PDL content type string and reports whether the printer accepts that format
        /// directly.
        /// </summary>
        public bool IsPdlPassthroughSupported(string pdlContentType)
        {
            return _printer.IsPdlPassthroughSupported(pdlContentType);
        }

        public PdlPassthroughProvider GetPdlPassthroughProvider()
        {
            return _printer.GetPdlPassthroughProvider();
        }

        public void RefreshPrintDeviceCapabilities()
        {
            _printer.RefreshPrintDeviceCapabilities();
        }

        public string GetMaxSupportedPdlVersion(string pdlContentType)
        {
            return _printer.GetMaxSupportedPdlVersion(pdlContentType);
        }
    }
}
