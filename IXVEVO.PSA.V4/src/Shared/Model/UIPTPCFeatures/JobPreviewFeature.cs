/*
 * Adds a job-preview feature to the print capabilities and the print ticket, and keeps the click
 * service's stored preview state in step with the device. The capabilities always offer a Disabled
 * option and add an Enabled option only when the click install is not silent. The ticket's
 * selected option depends on four things: whether the device is USB, whether the install is
 * silent, the service's saved preview status, and the reported click version.
 */
using System;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures
{
    public class JobPreviewFeature : IUIPTPCFeature
    {
        readonly IPrintXmlHelper _printXmlHelper;
        readonly IClickNetComService _clickNetComService;
        readonly IUsbDeviceHelper _usbDeviceService;
        readonly IXElementWrapper _xElement;

        public JobPreviewFeature(IPrintXmlHelper printXmlHelper,IClickNetComService clickNetComService, IUsbDeviceHelper usbDeviceService, IXElementWrapper xElement) 
        { 
            _printXmlHelper = printXmlHelper;
            _clickNetComService = clickNetComService;
            _usbDeviceService = usbDeviceService;
            _xElement = xElement;
        }

        public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces, string ippPrefix, string hpPrefix)
        {
            AddJobPreviewFeaturePc(pc, hpPrefix);
            AddJobPreviewFeaturePt(pt, persistence, hpPrefix);
        }

        private void AddJobPreviewFeaturePc(XmlDocument pc, string hpPrefix)
        {
            XmlElement feature = pc.DocumentElement.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Feature");
            feature.SetAttribute("name", hpPrefix + ":" + "JobPreview");
            feature.AppendChild(_printXmlHelper.addProperty(pc, "psf:SelectionType", "xsd:QName", "psk:PickOne", false));
            feature.AppendChild(_printXmlHelper.addProperty(pc, "psk:DisplayName", "xsd:string", "Preview", false));
            feature.AppendChild(_printXmlHelper.addOption(pc, hpPrefix + ":" + "PreviewDisabled", "xsd:string", "Off"));

            // Silent installs get no Enabled option, so the only choice offered is Disabled.
            if (!_clickNetComService.CheckClickVersion().IsSilentInstall)
            {
                feature.AppendChild(_printXmlHelper.addOption(pc, hpPrefix + ":" + "PreviewEnabled", "xsd:string", "On"));
            }

            pc.DocumentElement.AppendChild(feature);  
        }

        private void AddJobPreviewFeaturePt(XmlDocument pt, XmlDocument persistenceCache, string hpPrefix)
        {
            // This is the lowest click version for which the ticket may select preview as enabled.
            Version minCCVSupportPreview = new("3.9.55");
            string psfKeyword = "Disabled";

            // USB devices and silent installs force preview off: the stored status is cleared
            // through SetPreviewStatus and the keyword stays 'Disabled'.
            if (_usbDeviceService.IsUsbDevice() || _clickNetComService.CheckClickVersion().IsSilentInstall)            
            {
                _clickNetComService.SetPreviewStatus(false, false);
            }
            else
            {
                psfKeyword = _clickNetComService.GetPreviewStatus() ? "Enabled" : "Disabled";
            }

            // Versions compare component by component, so '3.10.0' passes and '3.9.54' fails. A
            // version string that does not parse counts as unsupported, and the ticket then
            // selects Disabled whatever the saved status is.
            bool checkCCVSupportPreview = Version.TryParse(_clickNetComService.CheckClickVersion().Version, out Version ccv) ? ccv >= minCCVSupportPreview : false;
            string myProperty = checkCCVSupportPreview ? psfKeyword : "Disabled";

            hpPrefix = XmlDocumentManager.AlignPrefix(_xElement.Parse(pt.GetXml()), _xElement.Parse(pt.GetXml()), hpPrefix);

            XmlElement jfeature = pt.DocumentElement.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Feature");
            jfeature.SetAttribute("name", hpPrefix + ":" + "JobPreview");

            var joption = pt.DocumentElement.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Option");
            // This builds 'PreviewEnabled' or 'PreviewDisabled' after the aligned prefix, the same
            // local names as the capabilities options.
            joption.SetAttribute("name", hpPrefix + ":Preview" + myProperty);
            jfeature.AppendChild(joption);

            pt.DocumentElement.AppendChild(jfeature);
        }
    }
}
