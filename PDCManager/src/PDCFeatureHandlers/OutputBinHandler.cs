/*
 * Rebuilds the JobOutputBin feature of a PDC from the printer's IPP output bin list and records
 * the default bin for the printer. Update first stores a changed default bin in persistence. If
 * the device property bag reports the bin feature as a valid non-IPP feature and the PDC already
 * has it, the node is removed and the method stops. Otherwise the feature node is found or
 * created, and its Option children are cleared. An AutoSelect option is then added when needed,
 * followed by one Option per bin that carries its FeedFace property. Exceptions are logged and
 * swallowed.
 */
using BIDIManager;
using BIDIManager.Templates;
using PDCManager.Interfaces;
using RalbeTia;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Linq;
using Windows.Data.Xml.Dom;

namespace PDCManager.PDCFeatureHandlers
{
    public class OutputBinHandler : IPDCFeatureHandler
    {
        private readonly IPSALogger _log;
        private readonly ICommonUtil _commonUtil;
        private readonly IStringWrapper _string;
        private readonly IXmlManager _xmlManager;
        /// <summary>
        /// Holds per-printer feature records; the default bin is stored and saved through it.
        /// </summary>
        private readonly IPersistenceManager _persistenceManager;

        public OutputBinHandler(IPSALogger log, ICommonUtil commonUtil, IStringWrapper stringWrapper, IXmlManager xmlManager, IPersistenceManager persistenceManager)
        {
            _log = log;
            _commonUtil = commonUtil;
            _string = stringWrapper;
            _xmlManager = xmlManager;
            _persistenceManager = persistenceManager;
        }

        public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
        {
            _log.I(() => "PageOutputBinPDC() Started");

            try
            {
                // The feature is checked by its full node name, so it does not depend on the
                // device property bag map.
                bool isNonIppFeature = ippBidiData.DPB.GetNonIppFeatureNode("psk:JobOutputBin").IsValidFeature();
                IXmlNode existingJobOutputBin = _xmlManager.GetXmlNodeByNameNS(pdc, "psk:JobOutputBin", "xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"");

                if (!_string.IsNullOrEmpty(ippBidiData.OutputBinDefault))
                {
                    // The node key is used exactly as written; every read of the stored default
                    // bin must use this same key.
                    IXmlNode defaultOutputBinInPersistence = _persistenceManager.GetFeaturePersistenceNode(printerName, "DefaultOptputBinNode");
                    // The record is saved only when the stored text differs, so repeated updates
                    // with the same default do not write again.
                    if (defaultOutputBinInPersistence.InnerText != ippBidiData.OutputBinDefault)
                    {
                        defaultOutputBinInPersistence.InnerText = ippBidiData.OutputBinDefault;
                        _persistenceManager.Save(printerName, _persistenceManager[printerName]);
                    }
                }

                // If the feature is non-IPP but absent from the PDC, execution falls through and
                // the feature is still built from the IPP bin list.
                if (isNonIppFeature && existingJobOutputBin != null)
                {
                    _log.I(() => "PageOutputBin detected as a NonIppFeature");
                    _ = pdc.DocumentElement.RemoveChild(existingJobOutputBin);
                    _log.I(() => "PageOutputBinPDC() Ended");
                    return;
                }

                if (existingJobOutputBin == null)
                {
                    // A missing feature is created with a null default and appended under the root
                    // element.
                    existingJobOutputBin = _commonUtil.CreateOptionOrPropertyNode(pdc.DocumentElement, "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords", "psk:JobOutputBin", "Feature", null, string.Empty, string.Empty);
                    _ = pdc.DocumentElement.AppendChild(existingJobOutputBin);
                }


                //CLEAR ALL THE PDC CHILD NODES WITH 'OPTION' AS PSFTYPE.
                foreach (IXmlNode optionNode in existingJobOutputBin.ChildNodes.ToList())
                {
                    string localName = optionNode.LocalName?.ToString();
                    string psfType = optionNode.Attributes?.GetNamedItemNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psftype")?.InnerText;

                    // Only children with a non-blank local name and a psftype of exactly "Option"
                    // are removed, using a culture-sensitive, case-sensitive comparison.
                    // Properties and other children stay.
                    if (!_string.IsNullOrWhiteSpace(localName) && 
                        !_string.IsNullOrWhiteSpace(psfType) && 
                        _string.Equals(psfType, "Option", StringComparison.CurrentCulture))
                    {
                        _ = existingJobOutputBin.RemoveChild(optionNode);
                    }
                }

                // Add autoSelect element to XML
                if (ippBidiData.OutputBinList.Count != 1)
                {
                    
                    XmlElement autoSelectElement = _commonUtil.CreateOptionNodeXmlDoc(pdc, "http://schemas.hp.com/ptpc/2006/1", "hp:AutoSelect", "Option", "true", string.Empty, string.Empty);

                   
                    existingJobOutputBin.AppendChild(autoSelectElement);
                }

                // Add output bin options to the XML
                foreach (OutputBinTemplate bidiOutputBin in ippBidiData.OutputBinList)
                {
                    // Each bin's name becomes the option name, and its page delivery value becomes
                    // a QName-typed FeedFace property nested inside it.
                    XmlElement optionElement = _commonUtil.CreateOptionNodeXmlDoc(pdc, "http://schemas.hp.com/ptpc/2006/1", bidiOutputBin.BinName, "Option", "false", string.Empty, string.Empty);
                    XmlElement binPageDeliveryElement = _commonUtil.CreateOptionNodeXmlDoc(pdc, "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords", "psk:FeedFace", "Property", string.Empty, "xsd:QName", bidiOutputBin.BinPageDelivery);
                    optionElement.AppendChild(binPageDeliveryElement);


                  
                    existingJobOutputBin.AppendChild(optionElement);
                }
                _log.I(() => "PageOutputBinPDC() Ended correctly");
            }
            catch (Exception ex)
            {
                _log.E(() => ex.Message, () => ex);
            }
        }
    }
}
