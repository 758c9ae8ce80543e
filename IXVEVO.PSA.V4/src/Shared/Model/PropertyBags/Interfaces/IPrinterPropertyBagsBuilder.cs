/*
 * Builds a PrinterPropertyBags for the named queue from the printer ticket XML and a driver
 * constraints wrapper. File, directory, package, path, regex, time, XML, encoding, string and
 * queue operations all arrive as injected wrappers. Build takes sixteen positional arguments, so
 * every caller must pass them in this exact order.
 */
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using RalbeTia;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces
{
    public interface IPrinterPropertyBagsBuilder
    {
        PrinterPropertyBags Build(
            IPersistenceManager persistenceManager,
            IStringWrapper stringWrapper,
            string queueName,
            IPSALogger log,
            IFileSystemManager fileman,
            IPackageWrapper package,
            IPathWrapper path,
            IRegexWrapper  regex,
            IDateTimeWrapper dateTimeWrapper,
            IXElementWrapper xElement,
            IQueueHelper queue,
            XElement printerTicketXml,
            IEnumExtension enumExtension,
            IDirectoryWrapper directoryWrapper,
            IEncodingWrapper encoding,
            IXmlDriverConstraintsWrapper driverConstraintsWrapper);
    }
}
