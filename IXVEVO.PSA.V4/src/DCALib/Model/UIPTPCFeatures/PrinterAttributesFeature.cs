/*
 * Adds a PrinterAttributes property to a print ticket, holding a RefDevCap string taken from the
 * MDL element under ModelInfo in the package's parsed default device property bag file. UpdatePTPC
 * leaves the ticket alone if that file is missing, the ticket already has the property or the
 * model text is empty; pc and persistence are never touched. The new nodes are built detached and
 * attached only in the last step. Any exception is logged and not rethrown.
 */
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.DCALib.Model.UIPTPCFeatures;

/// <summary>
/// Writes the printer attributes into the ticket: hp:PrinterAttributes with hp:RefDevCap, the
/// model (ModelInfo/MDL, spaces removed) of the packaged device property bag. RefDevCap selects
/// the driver constraints of this device (ConstraintSet), so this feature runs first.
/// </summary>
public class PrinterAttributesFeature : UIPTPCFeature, IUIPTPCFeature
{
    private const string PsfNamespace = "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework";
    private const string HpNamespace = "http://schemas.hp.com/ptpc/2006/1";
    private const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";

    private readonly IStringWrapper _string;
    private readonly IPathWrapper _path;
    private readonly IXElementWrapper _xElement;
    private readonly IPackageWrapper _package;
    private readonly IFileSystemManager _fileMan;
    private readonly IXmlManager _xmlManager;

    public PrinterAttributesFeature(IStringWrapper s, IPathWrapper path, IXElementWrapper xElement, IPackageWrapper package, IPSALogger log,
        IFileSystemManager fileMan, IXmlManager xmlManager) : base(log)
    {
        _string = s;
        _path = path;
        _xElement = xElement;
        _package = package;
        _fileMan = fileMan;
        _xmlManager = xmlManager;
    }

    public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces, string ippPrefix, string hpPrefix)
    {
        try
        {
            var dpbPath = _path.Combine(_package.GetCurrentInstalledLocationPath(), "IXVEVO.PSA.PELMELIAPrintLib", @"SupportedFiles\DefaultDPBParsed.xml");
            // Checking for an existing PrinterAttributes property keeps a second call on the same
            // ticket from adding a duplicate; the XPath uses the psf prefix from
            // printSchemaNameSpaces and declares hpPrefix itself.
            if (!_fileMan.Exists(dpbPath) || _xmlManager.GetXmlNodeByPathNS(pt, $"//psf:Property[@name='{hpPrefix}:PrinterAttributes']", printSchemaNameSpaces + $" xmlns:{hpPrefix}=\"{HpNamespace}\"") != null)
            {
                return;
            }

            // The null-conditional chain turns a missing ModelInfo or MDL element into null, which
            // the next check treats like an empty model.
            var model = _xElement.Load(dpbPath).Element("ModelInfo")?.Element("MDL")?.Value;
            if (_string.IsNullOrEmpty(model))
            {
                return;
            }

            var value = pt.CreateElementNS(PsfNamespace, "psf:Value");
            value.SetAttributeNS(XsiNamespace, "xsi:type", "xsd:string");
            // Every space is removed first, and Trim then strips any other whitespace left at the
            // ends; for example "A B 12 " becomes "AB12".
            value.InnerText = _string.Replace(model, " ", string.Empty, StringComparison.CurrentCulture).Trim();
            var refDevCap = pt.CreateElementNS(PsfNamespace, "psf:Property");
            refDevCap.SetAttribute("name", hpPrefix + ":RefDevCap");
            refDevCap.AppendChild(value);
            var attributes = pt.CreateElementNS(PsfNamespace, "psf:Property");
            attributes.SetAttribute("name", hpPrefix + ":PrinterAttributes");
            attributes.AppendChild(refDevCap);
            // The property is appended as the last child of the ticket's root; until here the
            // ticket itself is unchanged.
            pt.DocumentElement!.AppendChild(attributes);
        }
        catch (Exception e)
        {
            _log.E(e);
        }
    }
}
