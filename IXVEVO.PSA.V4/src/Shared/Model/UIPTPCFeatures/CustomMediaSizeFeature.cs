/*
 * Replaces the display names of user-defined custom paper sizes in the print capabilities with the
 * names of the matching forms defined on the named printer. UpdatePTPC takes the PageMediaSize
 * options of the capabilities whose name contains the IPP prefix followed by ':_' or contains
 * 'UserForm'. It hands them to VerifyCustoms, which keeps only those whose keyword contains
 * 'userform'. For each of those it looks up the printer's forms through the spooler calls in
 * WinFormWrapper and rewrites the option's DisplayName value in place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;
using RalbeTia;
using PelbeVex.Wrappers;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;

public class CustomMediaSizeFeature : UIPTPCFeature, IUIPTPCFeature
{
    private readonly IStringWrapper _string;
    private readonly string _printerName;

    public CustomMediaSizeFeature(IPSALogger log, IStringWrapper s, string printerName): base(log)
    {
        _string = s;
        _printerName = printerName;
    }

    public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces, string ippPrefix, string hpPrefix)
    {
        IXmlNode psf_pickonePT = GetFeatureNode("psk:PageMediaSize", printSchemaNameSpaces, pt);
        // Options are matched on any attribute whose local name is 'name'. IPP-prefixed options
        // pass this filter but are dropped in VerifyCustoms unless their keyword also contains
        // 'userform'.
        IEnumerable<IXmlNode> customMediaSizesPC = GetFeatureNode("psk:PageMediaSize", printSchemaNameSpaces, pc).ChildNodes.Where(x => x.Attributes.Any(y => _string.Equals(y.LocalName.ToString(), "name", StringComparison.CurrentCulture) && (y.InnerText.Contains(ippPrefix + ":" + "_") || y.InnerText.Contains("UserForm"))));
        VerifyCustoms(customMediaSizesPC);
        _string.Equals(psf_pickonePT.FirstChild.Attributes.First(x => _string.Equals(x.LocalName.ToString(), "name", StringComparison.CurrentCulture)).NodeValue.ToString(), Namespaces.PSNS.Psk.CustomMediaSize.LocalName, StringComparison.CurrentCulture);
    }

    private void VerifyCustoms(IEnumerable<IXmlNode> customOptions)
    {
        // ToList runs the lazy filter once before any display name is edited.
        foreach (IXmlNode option in customOptions.ToList())
        {
            string psKeywordText = option.Attributes.GetNamedItem("name")?.InnerText;

            if (!string.IsNullOrEmpty(psKeywordText))
            {
                // For 'ns:UserForm3' the split gives ['ns','UserForm3'] and feature becomes
                // 'UserForm3'; a name with no colon is used whole.
                string[] psKeyword = psKeywordText.Split(':', StringSplitOptions.RemoveEmptyEntries);
                string feature = psKeyword.Length > 1 ? psKeyword[1] : psKeyword[0];
                if (!_string.IsNullOrWhiteSpace(feature) && feature.Contains("userform", StringComparison.InvariantCultureIgnoreCase))
                {
                    IXmlNode displayName = option.SelectSingleNodeNS("psf:Property[@name='psk:DisplayName']/psf:Value", "xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework\" xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"");
                    IXmlNode width = option.SelectSingleNodeNS("psf:ScoredProperty[@name='psk:MediaSizeWidth']/psf:Value", "xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework\" xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"");
                    IXmlNode height = option.SelectSingleNodeNS("psf:ScoredProperty[@name='psk:MediaSizeHeight']/psf:Value", "xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework\" xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"");
                    IntPtr hPrinter = IntPtr.Zero;
                    // The display name, width and height must all be present, and both sizes must
                    // parse as whole numbers, before the printer is opened; otherwise the option
                    // keeps its current display name.
                    if (displayName is not null && 
                        width is not null &&
                        height is not null && 
                        int.TryParse(width.InnerText, out int widthInt) && 
                        int.TryParse(height.InnerText, out int heightInt) &&
                        WinFormWrapper.OpenPrinter(_printerName, ref hPrinter, IntPtr.Zero))
                    {
                        uint needed = 0, returned = 0;
                        // This first EnumForms call, at level 2 with no buffer, only reports in
                        // needed how many bytes the form list takes; the second call fills a
                        // buffer of that size.
                        WinFormWrapper.EnumForms(hPrinter, 2, IntPtr.Zero, 0, ref needed, ref returned);

                        // With nothing to enumerate, the handle is closed and the method returns,
                        // so any later options in the list are not processed either.
                        if (needed == 0)
                        {
                            WinFormWrapper.ClosePrinter(hPrinter);
                            return;
                        }

                        // The buffer is freed and hPrinter is closed in the finally block.
                        IntPtr ptr = Marshal.AllocHGlobal((int)needed);

                        try
                        {
                            if (WinFormWrapper.EnumForms(hPrinter, 2, ptr, needed, ref needed, ref returned))
                            {
                                // The digits of the keyword give the form's position: 'UserForm3'
                                // yields '3', so only the form at index 3 can supply the name, and
                                // only if its width and height equal the option's values. A
                                // keyword with no digits gives an empty id that no index matches.
                                string customId = new string(feature.Where(char.IsDigit).ToArray());
                                int structSize = Marshal.SizeOf(typeof(WinFormWrapper.FORM_INFO_2));

                                for (int i = 0; i < returned; i++)
                                {
                                    // Forms lie back to back in the buffer, so entry i starts i
                                    // times the struct size past its beginning.
                                    WinFormWrapper.FORM_INFO_2 form = Marshal.PtrToStructure<WinFormWrapper.FORM_INFO_2>(IntPtr.Add(ptr, i * structSize));

                                    if (form.Size.cx == widthInt && form.Size.cy == heightInt && i.ToString(CultureInfo.InvariantCulture) == customId)
                                    {
                                        displayName.InnerText = form.pName;
                                    }
                                }
                            }
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(ptr);
                            WinFormWrapper.ClosePrinter(hPrinter);
                        }
                    }
                }
            }
        }
    }
}
