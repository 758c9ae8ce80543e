/*
 * Removes the PageScaling feature from a PDC when it is present; otherwise the PDC is left
 * unchanged. Exceptions are logged and swallowed.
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
    public class PageScalingHandler : IPDCFeatureHandler
    {
        private readonly IPSALogger _log;
        private readonly IXmlManager _xmlManager;

        public PageScalingHandler(IPSALogger log, IXmlManager xmlManager)
        {
            _log = log;
            _xmlManager = xmlManager;
        }

        /// <summary>
        /// Removes the PageScaling node from the PDC
        /// </summary>
        /// <param name="pdc">XMLDOcument</param>
        /// <param name="ippBidiData">IPP BIDI Data</param>
        /// <param name="printerName">Printer Name</param>
        public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
        {
            try
            {
                IXmlNode pageScalingNode = _xmlManager.GetXmlNodeByNameNS(pdc, "psk:PageScaling", "xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"");

                if (pageScalingNode == null)
                {
                    return;
                }
                else
                {
                    // Removal goes through the node's own parent, so it works at any depth in the
                    // document.
                    pageScalingNode.ParentNode.RemoveChild(pageScalingNode);
                }
            }
            catch (Exception ex)
            {
                _log.E(ex.Message, ex);
            }
        }
    }
}
