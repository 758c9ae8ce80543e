/*
 * Adds a job click-version feature to both the print capabilities and the print ticket. The
 * capabilities get a pick-one feature named with hpPrefix whose single option carries the version
 * string reported by the click service, and the ticket then gets a matching feature that selects
 * that same option. The capabilities part uses the hpPrefix passed in, while the ticket part first
 * replaces it with the prefix that XmlDocumentManager.AlignPrefix returns for the parsed ticket,
 * so the two documents may name the feature with different prefixes.
 */
using System;
using RalbeTia;
using Windows.Data.Xml.Dom;
using IXVEVO.PSA.PrintSchema.Namespaces;
using PelbeVex;
using PelbeVex.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures
{
    public class ClickVersionFeature: IUIPTPCFeature
    {
        readonly IPrintXmlHelper _printXmlHelper;
        readonly IClickNetComService _clickNetComService;
        readonly IXElementWrapper _xElement;

        public ClickVersionFeature(IPrintXmlHelper printXmlHelper, IClickNetComService clickNetComService, IXElementWrapper xElement)
        {
            _printXmlHelper = printXmlHelper;
            _clickNetComService = clickNetComService;
            _xElement = xElement;
        }
        public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces, string ippPrefix, string hpPrefix)
        {
            XmlElement feature = pc.DocumentElement.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Feature");
            feature.SetAttribute("name", hpPrefix + ":" + "JobClickVersion");
            feature.AppendChild(_printXmlHelper.addProperty(pc, "psf:SelectionType", "xsd:QName", "psk:PickOne", false));
            feature.AppendChild(_printXmlHelper.addProperty(pc, "psk:DisplayName", "xsd:string", "Click Version", false));
          
            // The version is read once per call and is stored only as the option's value; the
            // option's name stays fixed, so the ticket can select it without knowing the version.
            string checkClickVersion = _clickNetComService.CheckClickVersion().Version;
            feature.AppendChild(_printXmlHelper.addOption(pc, hpPrefix + ":" + "CurrentClickVersion", "xsd:string", checkClickVersion));

            pc.DocumentElement.AppendChild(feature);

            // From here on hpPrefix is the aligned ticket prefix, so the ticket feature and option
            // names below use it instead of the caller's prefix.
            hpPrefix = XmlDocumentManager.AlignPrefix(_xElement.Parse(pt.GetXml()), _xElement.Parse(pt.GetXml()), hpPrefix);
            var myPsfOption = "CurrentClickVersion";
            // Same local option name as the capabilities option, so the ticket's selection refers
            // to that option.
            string myProperty = hpPrefix + ":" + myPsfOption;

            XmlElement jfeature = pt.DocumentElement.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Feature");
            jfeature.SetAttribute("name", hpPrefix + ":" + "JobClickVersion");

            var joption = pt.DocumentElement.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Option");
            joption.SetAttribute("name", myProperty);
            jfeature.AppendChild(joption);

            pt.DocumentElement.AppendChild(jfeature);
        }
    }
}
