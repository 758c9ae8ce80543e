/*
 * Finds the queue's DPB folder and loads the driver constraints and the device property bag from
 * it when they are present. It then combines them with the package version and the printer ticket
 * into the driver bag, and adds the queue and user bags to form one PrinterPropertyBags. A read or
 * parse error is logged and leaves the affected value null rather than stopping the build.
 * Consumers must therefore handle a null ConstraintXML or DevCaps.
 */
using IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using RalbeTia;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.PropertyBags
{
    /// <summary>
    /// Builds the three property bags of a queue. The driver constraints are the PSAconstraints.xml
    /// that the device capabilities update copies into the queue's DPB folder; the device property
    /// bag is that folder's PdlDPB.xml, else the packaged default.
    /// </summary>
    public class PrinterPropertyBagsBuilder : IPrinterPropertyBagsBuilder
    {
        public PrinterPropertyBags Build(
            IPersistenceManager persistenceManager,
            IStringWrapper stringWrapper,
            string queueName,
            IPSALogger log,
            IFileSystemManager fileman,
            IPackageWrapper package,
            IPathWrapper path,
            IRegexWrapper regex,
            IDateTimeWrapper dateTimeWrapper,
            IXElementWrapper xElement,
            IQueueHelper queue,
            XElement printerTicketXml,
            IEnumExtension enumExtension,
            IDirectoryWrapper directoryWrapper,
            IEncodingWrapper encoding,
            IXmlDriverConstraintsWrapper driverConstraintsWrapper)
        {
            var dpbFolder = queue.GetDPBPath(queueName);
            var constraintsFile = path.Combine(dpbFolder, "PSAconstraints.xml");
            var devicePropertyBagFile = path.Combine(dpbFolder, "PdlDPB.xml");
            // When the queue has no PdlDPB.xml, the packaged DefaultDPBParsed.xml under the
            // install location is used instead.
            if (!fileman.Exists(devicePropertyBagFile))
                devicePropertyBagFile = path.Combine(package.GetCurrentInstalledLocationPath(), "IXVEVO.PSA.PELMELIAPrintLib", @"SupportedFiles\DefaultDPBParsed.xml");

            IXmlDriverConstraintsWrapper constraints = null;
            XElement devicePropertyBag = null;
            // Both loads share one try block. If the constraints parse throws, the device property
            // bag is not loaded either, and both values stay null.
            try
            {
                if (fileman.Exists(constraintsFile))
                {
                    driverConstraintsWrapper.Parse(fileman.ReadAllText(constraintsFile));
                    // The injected wrapper is filled in place and is handed out only after Parse
                    // returns without error.
                    constraints = driverConstraintsWrapper;
                }
                // The file is checked again because the packaged fallback file may be missing too.
                if (fileman.Exists(devicePropertyBagFile))
                    devicePropertyBag = xElement.Load(devicePropertyBagFile, LoadOptions.None);
            }
            catch (System.Exception ex)
            {
                log.E(ex);
            }

            var version = package.GetVersion();
            var dpb = new DriverPropertyBag(constraints,
                stringWrapper.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision),
                printerTicketXml, devicePropertyBag);
            var qpb = new QueuePropertyBag(printerTicketXml, queueName, queue, enumExtension, stringWrapper, directoryWrapper,
                fileman, package, path, xElement, encoding, log);
            var upb = new UserPropertyBag(stringWrapper, persistenceManager);
            return new PrinterPropertyBags(dpb, qpb, upb);
        }
    }
}
