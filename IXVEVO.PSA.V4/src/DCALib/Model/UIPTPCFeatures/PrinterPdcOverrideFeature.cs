/*
 * Rebuilds the print capabilities from a processed XML file in the installed package's Config
 * folder, keeping the custom page media size options from the incoming capabilities. Before the
 * reload, it captures the custom options and renames UserForm entries by matching them against the
 * printer's forms through the spooler's form enumeration. After the reload, the captured options
 * are imported and appended under the new PageMediaSize feature. Any exception ends the update and
 * is logged.
 */
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using System.Globalization;
using System.Runtime.InteropServices;
using Windows.Data.Xml.Dom;
using static PelbeVex.Wrappers.WinFormWrapper;

namespace IXVEVO.PSA.V4.DCALib.Model.UIPTPCFeatures;

public class PrinterPdcOverrideFeature : UIPTPCFeature, IUIPTPCFeature
{
    private readonly IPathWrapper _path;
    private readonly IPackageWrapper _package;
    private readonly IXmlManager _xmlManager;
    private readonly IStringWrapper _string;
    private readonly string _printerName;

    public PrinterPdcOverrideFeature(IPathWrapper path, IPackageWrapper package, IXmlManager xmlManager, IStringWrapper s, string printerName, IPSALogger log)
        : base(log)
    {
        _path = path;
        _package = package;
        _xmlManager = xmlManager;
        _string = s;
        _printerName = printerName;
    }

    public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces, string ippPrefix, string hpPrefix)
    {
        try
        {
            var pageMediaSizeNode = GetFeatureNode("psk:PageMediaSize", printSchemaNameSpaces, pc);
            // Custom options are those with a name attribute containing the IPP prefix followed by
            // ":_", or "UserForm" (case-sensitive here).
            var customMediaSizeOptions = pageMediaSizeNode?.ChildNodes
                .Where(x =>
                    x.Attributes.Any(y => _string.Equals(y.LocalName.ToString(), "name", StringComparison.CurrentCulture) && (y.InnerText.Contains(ippPrefix + ":_") || y.InnerText.Contains("UserForm"))))
                .ToArray() ?? Array.Empty<IXmlNode>();

            // Must run before the reload, since the captured nodes are the ones whose display
            // names are changed and later imported.
            RenameCustoms(customMediaSizeOptions);

            var processed = _path.Combine(_package.GetCurrentInstalledLocationPath(), "Config", "PrinterPdcProcessed.xml");
            // Loads the processed file into pc; options kept from its earlier content must be
            // imported again below.
            _xmlManager.LoadXmlFromPath(pc, processed);

            // If the reloaded capabilities have no PageMediaSize feature, the captured custom
            // options are dropped.
            var customMediaSize = GetFeatureNode("psk:PageMediaSize", printSchemaNameSpaces, pc);

            if (customMediaSize != null)
            {
                foreach (var customMediaSizeOption in customMediaSizeOptions)
                {
                    // The deep import carries each option's child properties, including any
                    // display name changed by RenameCustoms.
                    var importedNode = pc.ImportNode(customMediaSizeOption, true);
                    customMediaSize.AppendChild(importedNode);
                }
            }
        }
        catch (Exception exp)
        {
            _log.E("PrinterPdcOverrideFeature exception", exp);
        }
    }

    private void RenameCustoms(IEnumerable<IXmlNode> customOptions)
    {
        foreach (var custom in customOptions)
        {
            var nameValue = custom.Attributes.GetNamedItem("name")?.InnerText;

            if (string.IsNullOrEmpty(nameValue))
            {
                continue;
            }

            // For "ns:UserForm3" the parts are "ns" and "UserForm3", so name is "UserForm3"; a
            // value without a colon is used as is.
            var parts = nameValue!.Split(':', StringSplitOptions.RemoveEmptyEntries);
            var name = parts.Length > 1 ? parts[1] : parts[0];

            // Only names containing "userform" in any case are renamed; the IPP custom options are
            // left as they are.
            if (_string.IsNullOrWhiteSpace(name) || !name.Contains("userform", StringComparison.InvariantCultureIgnoreCase))
            {
                continue;
            }

            var displayName = custom.SelectSingleNodeNS(
                "psf:Property[@name='psk:DisplayName']/psf:Value",
                "xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/" +
                "printschemaframework\" xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"");
            var widthNode = custom.SelectSingleNodeNS(
                "psf:ScoredProperty[@name='psk:MediaSizeWidth']/psf:Value",
                "xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/" +
                "printschemaframework\" xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"");
            var heightNode = custom.SelectSingleNodeNS(
                "psf:ScoredProperty[@name='psk:MediaSizeHeight']/psf:Value",
                "xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/" +
                "printschemaframework\" xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"");

            // Width and height must be present and parse as integers, since they are matched
            // exactly against the form sizes.
            if (displayName == null || widthNode == null || heightNode == null ||
                !int.TryParse(widthNode.InnerText, out var width) || !int.TryParse(heightNode.InnerText, out var height))
            {
                continue;
            }

            nint hPrinter = default;
            // If the printer can't be opened, this option keeps its display name and the loop goes
            // on to the next one.
            if (!WinFormWrapper.OpenPrinter(_printerName, ref hPrinter, IntPtr.Zero))
            {
                continue;
            }

            uint needed = 0;
            uint count = 0;
            uint copied = 0;
            // The first call passes no buffer and only reports the byte count needed for level-2
            // form data.
            EnumForms(hPrinter, 2, IntPtr.Zero, 0, ref needed, ref count);
            // A zero size ends the whole method after closing the printer, so any remaining
            // options are not renamed.
            if (needed == 0)
            {
                ClosePrinter(hPrinter);
                return;
            }

            var buffer = Marshal.AllocHGlobal((int)needed);

            try
            {
                if (!EnumForms(hPrinter, 2, buffer, needed, ref copied, ref count))
                {
                    // Leaving through continue still runs the finally block, which frees the
                    // buffer and closes the printer.
                    continue;
                }

                // Keeps only the digits of the name, so "UserForm3" yields "3", which is compared
                // with the form's index in the enumeration.
                var userFormIndex = new string(name.Where(char.IsDigit).ToArray());
                var sizeOfFormInfo2 = Marshal.SizeOf(typeof(FORM_INFO_2));

                for (var i = 0; i < count; i++)
                {
                    try
                    {
                        // Each FORM_INFO_2 is read at a fixed stride from the start of the buffer.
                        var formInfoPtr = IntPtr.Add(buffer, i * sizeOfFormInfo2);
                        var formInfo = Marshal.PtrToStructure<FORM_INFO_2>(formInfoPtr);

                        // A form at index 3 matches "UserForm3" only if its cx and cy also equal
                        // the option's width and height, compared with no unit conversion.
                        if (formInfo.Size.cx == width && formInfo.Size.cy == height && i.ToString(CultureInfo.InvariantCulture) == userFormIndex)
                        {
                            displayName.InnerText = formInfo.pName;
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.E("PrinterPdcOverrideFeature FORM_INFO_2", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.E("PrinterPdcOverrideFeature.RenameCustom", ex);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
                ClosePrinter(hPrinter);
            }
        }
    }
}
