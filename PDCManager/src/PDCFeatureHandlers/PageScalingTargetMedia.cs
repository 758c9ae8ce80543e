/*
 * Writes the printer's size limits into the PDC's target-media width and height parameter
 * definitions. Update loads the device property bag for the printer, reads the minimum and maximum
 * width and height in microns from each feature's value attribute, and passes each pair to
 * UpdatePageScalingTargetMediaParamDef. That method sets the MinValue, MaxValue and DefaultValue
 * children of the named parameter.
 */
using BIDIManager.Templates;
using PDCManager.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using System;
using System.Linq;
using Windows.Data.Xml.Dom;

namespace PDCManager.PDCFeatureHandlers
{
    public class PageScalingTargetMedia : IPDCFeatureHandler
    {
        private readonly IPSALogger _log;
        private readonly ICommonUtil _objCommonUtil;
        private readonly IXmlManager _xmlManager;

        public PageScalingTargetMedia(IPSALogger log, ICommonUtil objCommonUtil, IXmlManager xmlManager)
        {
            _log = log;
            _objCommonUtil = objCommonUtil;
            _xmlManager = xmlManager;
        }

        /// <summary>
        /// Updates the PageScalingTargetMedia size parameters with the printer size limits
        /// </summary>
        /// <param name="pdc">XMLDOcument</param>
        /// <param name="bidiData">IPP BIDI Data</param>
        /// <param name="printerName">Printer Name</param>
        public void Update(XmlDocument pdc, BidiDataTemplate bidiData, string printerName, ref string strDefaultPdl)
        {
            try
            {
                XmlDocument devicePropertyBag = new();
                _xmlManager.LoadXml(devicePropertyBag, _objCommonUtil.LoadDevicePropertyBag(printerName));

                // If a feature is missing, the cast node is null; if it has no value attribute,
                // First throws. Either way, the catch logs the error and neither parameter is
                // updated.
                string maxWidth = ((IXmlNode)_xmlManager.GetXmlNodeByPath(devicePropertyBag, "FeaturesDefinition/Feature[@name='MaxPrinterWidthInMicrons']")).Attributes
                   .First(x => x.NodeName.Equals("value")).NodeValue.ToString();
                string minWidth = ((IXmlNode)_xmlManager.GetXmlNodeByPath(devicePropertyBag, "FeaturesDefinition/Feature[@name='MinPrinterWidthInMicrons']")).Attributes
                   .First(x => x.NodeName.Equals("value")).NodeValue.ToString();
                string maxHeight = ((IXmlNode)_xmlManager.GetXmlNodeByPath(devicePropertyBag, "FeaturesDefinition/Feature[@name='MaxPrinterHeightInMicrons']")).Attributes
                   .First(x => x.NodeName.Equals("value")).NodeValue.ToString();
                string minHeight = ((IXmlNode)_xmlManager.GetXmlNodeByPath(devicePropertyBag, "FeaturesDefinition/Feature[@name='MinPrinterHeightInMicrons']")).Attributes
                   .First(x => x.NodeName.Equals("value")).NodeValue.ToString();

                // Width and height are handled separately, and each must exist in the PDC under
                // the ixvevo namespace or it is skipped.
                UpdatePageScalingTargetMediaParamDef(ref pdc, "PageScalingTargetMediaSizeWidth", minWidth, maxWidth);
                // Values are copied as text, without parsing or range checks.
                UpdatePageScalingTargetMediaParamDef(ref pdc, "PageScalingTargetMediaSizeHeight", minHeight, maxHeight);
            }
            catch (Exception ex)
            {
                _log.E(ex.Message, ex);
            }
        }

        /// <summary>
        /// pdc is passed by reference but never reassigned, so callers see only in-place edits.
        /// </summary>
        public void UpdatePageScalingTargetMediaParamDef(ref XmlDocument pdc, string name, string minValue, string maxValue)
        {
            IXmlNode pageScalingWidthNode = _xmlManager.GetXmlNodeByNameNS(pdc, "hp:" + name, "xmlns:hp=\"http://schemas.hp.com/ptpc/2006/1\"");
            
            // A parameter that is absent or has no children is left untouched.
            if (pageScalingWidthNode == null || !pageScalingWidthNode.HasChildNodes())
            {
                return;
            }
           
            // Children are matched by local name alone, so any prefix on MinValue is accepted.
            IXmlNode minValueNode = pageScalingWidthNode.ChildNodes.FirstOrDefault(x => x?.LocalName?.ToString() == "MinValue");
            if (minValueNode is not null)
            {
                minValueNode.InnerText = minValue;
            }
           
            IXmlNode maxValueNode = pageScalingWidthNode.ChildNodes.FirstOrDefault(x => x?.LocalName?.ToString() == "MaxValue");
            if (maxValueNode is not null)
            {
                maxValueNode.InnerText = maxValue;
            }
           
            IXmlNode defaultValueNode = pageScalingWidthNode.ChildNodes.FirstOrDefault(x => x?.LocalName?.ToString() == "DefaultValue");
            if (defaultValueNode is not null)
            {
                // The default is set to the minimum; for example, a minimum of 100 and a maximum
                // of 900 give a default of 100.
                defaultValueNode.InnerText = minValue; 
            }
        }
    }
}
