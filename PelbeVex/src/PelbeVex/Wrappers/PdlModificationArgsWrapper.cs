/*
 * Wraps the print workflow's PDL modification event arguments. Each sub-object is wrapped lazily
 * on first read and cached, so repeated reads return the same wrapper. Job-creation and converter
 * methods return null when the platform returns null, and otherwise a fresh wrapper. Both
 * CreateJobOnPrinterWithAttributes overloads turn an exception carrying ServiceBusyHResult into
 * AccessViolationException and rethrow any other exception with its stack intact.
 */
using System;
using System.Collections.Generic;
using Windows.Devices.Printers;
using Windows.Foundation;
using Windows.Foundation.Metadata;
using Windows.Graphics.Printing.Workflow;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class PdlModificationArgsWrapper : IPdlModificationArgsWrapper
    {
        /// <summary>
        /// This value is above int.MaxValue, which is why the comparisons below cast it with
        /// unchecked.
        /// </summary>
        private const uint ServiceBusyHResult = 0x800700AA;

        private readonly PrintWorkflowPdlModificationRequestedEventArgs _args;
        /// <summary>
        /// These four fields stay null until their property is first read, and after that each
        /// property returns the cached wrapper.
        /// </summary>
        private IPrintWorkflowUILauncherWrapper _uiLauncher;
        private IPrintWorkflowPrinterJobWrapper _printerJob;
        private IPrintWorkflowConfigurationWrapper _configuration;
        private IPrintWorkflowPdlSourceContentWrapper _sourceContent;

        public PdlModificationArgsWrapper(PrintWorkflowPdlModificationRequestedEventArgs args) => _args = args;

        /// <summary>
        /// ??= builds the wrapper only on first access and returns the same instance afterwards.
        /// </summary>
        public IPrintWorkflowConfigurationWrapper Configuration =>
            _configuration ??= new PrintWorkflowConfigurationWrapper(_args.Configuration);

        public IPrintWorkflowPrinterJobWrapper PrinterJob =>
            _printerJob ??= new PrintWorkflowPrinterJobWrapper(_args.PrinterJob);

        public IPrintWorkflowPdlSourceContentWrapper SourceContent =>
            _sourceContent ??= new PrintWorkflowPdlSourceContentWrapper(_args.SourceContent);

        public IPrintWorkflowUILauncherWrapper UILauncher =>
            _uiLauncher ??= new PrintWorkflowUILauncherWrapper(_args.UILauncher);

        public IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinter(string targetContentType)
        {
            var stream = _args.CreateJobOnPrinter(targetContentType);
            return stream == null ? null : new PrintWorkflowPdlTargetStreamWrapper(stream, null);
        }

        public IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinterWithAttributes(
            IEnumerable<KeyValuePair<string, IppAttributeValue>> jobAttributes,
            string targetContentType,
            IEnumerable<KeyValuePair<string, IppAttributeValue>> operationAttributes,
            PrintWorkflowAttributesMergePolicy jobAttributesMergePolicy,
            PrintWorkflowAttributesMergePolicy operationAttributesMergePolicy)
        {
            try
            {
                PrintWorkflowPdlTargetStream stream;
                // Checks whether the running OS exposes the five-parameter overload. If it does
                // not, the two-parameter overload is used, and operationAttributes and both merge
                // policies are ignored.
                if (
                    ApiInformation.IsMethodPresent("Windows.Graphics.Printing.Workflow.PrintWorkflowPdlModificationRequestedEventArgs",
                    "CreateJobOnPrinterWithAttributes", 5))
                {
                    stream = _args.CreateJobOnPrinterWithAttributes(jobAttributes,
                            targetContentType, operationAttributes,
                            jobAttributesMergePolicy, operationAttributesMergePolicy
                        );
                }
                else
                {
                    stream = _args.CreateJobOnPrinterWithAttributes(jobAttributes, targetContentType);
                }

                return stream == null ? null : new PrintWorkflowPdlTargetStreamWrapper(stream, null);
            }
            catch (Exception ex)
            {
                // Exception.HResult is an int, so the unchecked cast reinterprets the constant's
                // bits as the same negative int for an exact match. A caller can then tell this
                // case apart by catching AccessViolationException.
                if (ex.HResult == unchecked((int)ServiceBusyHResult))
                    throw new AccessViolationException(ex.Message);
                throw;
            }
        }

        public IPrintWorkflowPdlTargetStreamWrapper CreateJobOnPrinterWithAttributes(
            IEnumerable<KeyValuePair<string, IppAttributeValue>> jobAttributes,
            string targetContentType
            )
        {
            try
            {
                // This overload calls the two-parameter platform method directly, with no version
                // check, and maps the same HRESULT the same way.
                var stream = _args.CreateJobOnPrinterWithAttributes(jobAttributes, targetContentType);
                return stream == null ? null : new PrintWorkflowPdlTargetStreamWrapper(stream, null);
            }
            catch (Exception ex)
            {
                if (ex.HResult == unchecked((int)ServiceBusyHResult))
                    throw new AccessViolationException(ex.Message);
                throw;
            }
        }

        public IPrintWorkflowPdlConverterWrapper GetPdlConverter(
            PrintWorkflowPdlConversionType conversionType)
        {
            // A null converter from the platform becomes null here instead of a wrapper around
            // null.
            var converter = _args.GetPdlConverter(conversionType);
            return converter == null ? null : new PrintWorkflowPdlConverterWrapper(converter);
        }

        /// <summary>
        /// Passes the platform deferral through. Under the WinRT deferral pattern, the event counts
        /// as handled only once the caller completes it.
        /// </summary>
        public Deferral GetDeferral() => _args.GetDeferral();
    }
}
