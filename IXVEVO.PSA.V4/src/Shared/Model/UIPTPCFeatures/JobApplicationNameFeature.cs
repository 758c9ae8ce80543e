/*
 * Adds a job application-name feature to the print capabilities and the print ticket, each holding
 * one option named after the application that sent the job. The constructor turns the source
 * application name into a keyword once. UpdatePTPC then writes the capabilities feature first,
 * followed by the ticket feature that selects the same option.
 */
using System;
using RalbeTia;
using Windows.Data.Xml.Dom;
using IXVEVO.PSA.PrintSchema.Namespaces;
using PelbeVex;
using PelbeVex.Interfaces;
using System.Text.RegularExpressions;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures
{
    public class JobApplicationNameFeature : IUIPTPCFeature
    {
        readonly IPrintXmlHelper _printXmlHelper;
        readonly string _appName;
        readonly IXElementWrapper _xElement;

        public JobApplicationNameFeature(IPrintXmlHelper printXmlHelper, IRegexWrapper regex, string sourceApplication, IXElementWrapper xElement)
        {
            _printXmlHelper = printXmlHelper;
            TimeSpan regexTimeout = new(0, 0, 0, 5);
            // Every character outside ASCII letters and digits becomes '_' and the result is
            // upper-cased, so 'My App.exe' becomes 'MY_APP_EXE' and can serve as the local part of
            // an option name; the replace runs with a five-second timeout.
            _appName = regex.Replace(sourceApplication, "[^a-zA-Z0-9]", "_", RegexOptions.None, regexTimeout).ToUpper();
            _xElement = xElement;
        }

        public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces, string ippPrefix, string hpPrefix)
        {
            AddJobApplicationNameFeaturePc(pc, _appName, hpPrefix);
            AddJobApplicationNameFeaturePt(pt, _appName, hpPrefix);
        }

        private void AddJobApplicationNameFeaturePc(XmlDocument pc, string appName, string hpPrefix)
        {
            XmlElement feature = pc.DocumentElement.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Feature");
            feature.SetAttribute("name", hpPrefix + ":" + "JobApplicationName");
            feature.AppendChild(_printXmlHelper.addProperty(pc, "psf:SelectionType", "xsd:QName", "psk:PickOne", false));
            feature.AppendChild(_printXmlHelper.addProperty(pc, "psk:DisplayName", "xsd:string", "JobApplicationName", false));
            // The sanitized name is used both as the option's local name and as its string value.
            feature.AppendChild(_printXmlHelper.addOption(pc, hpPrefix + ":" + appName, "xsd:string", appName));
            pc.DocumentElement.AppendChild(feature);
        }

        private void AddJobApplicationNameFeaturePt(XmlDocument pt, string appName, string hpPrefix)
        {
            // The ticket part uses the prefix returned by AlignPrefix for the parsed ticket
            // instead of the one passed in; the capabilities part keeps the original prefix.
            hpPrefix = XmlDocumentManager.AlignPrefix(_xElement.Parse(pt.GetXml()), _xElement.Parse(pt.GetXml()), hpPrefix);

            var myPsfOption = appName;
            // The option name matches the capabilities option, so prefix 'ns' with 'MY_APP_EXE'
            // gives 'ns:MY_APP_EXE' in both documents and the ticket selects that option.
            string myProperty = hpPrefix + ":" + myPsfOption;

            XmlElement jfeature = pt.DocumentElement.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Feature");
            jfeature.SetAttribute("name", hpPrefix + ":" + "JobApplicationName");

            var joption = pt.DocumentElement.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Option");
            joption.SetAttribute("name", myProperty);
            jfeature.AppendChild(joption);

            pt.DocumentElement.AppendChild(jfeature);
        }
    }
}
