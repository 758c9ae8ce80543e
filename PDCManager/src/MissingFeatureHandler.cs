using System.Linq;
using PDCManager.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using System;
using System.IO;

using Windows.ApplicationModel;
using Windows.Data.Xml.Dom;
using BIDIManager.Templates;



namespace PDCManager
{
    /// <summary>
    /// Class MissingFeatureHandler to handle missing features.
    /// </summary>
    /// <seealso cref="IPDCFeatureHandler" />
    public class MissingFeatureHandler : IPDCFeatureHandler
    {
        /// <summary>
        /// The XML common utilities
        /// </summary>
        private readonly ICommonUtil _commonUtil;
        private readonly IPSALogger _log;
        private readonly IFileSystemManager _fileSystemManager;
        private string _staticxmlDirPath = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="MissingFeatureHandler" /> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="commonUtil">The XML common utilities.</param>
        public MissingFeatureHandler(IPSALogger logger, ICommonUtil commonUtil, IFileSystemManager fileman)
        {
            this._commonUtil = commonUtil;
            this._log = logger;
            this._fileSystemManager = fileman;
        }

        /// <summary>
        /// Updates the specified PDC.
        /// </summary>
        /// <param name="pdc">The PDC.</param>
        /// <param name="ippBidiData">The IPP bidi data.</param>
        /// <param name="printerName">Name of the printer.</param>
        /// <param name="strDefaultPdl">The default PDL.</param>
        /// <param name="testPathStaticXML">Optional path of the static PDC file.</param>
        public void Update(XmlDocument pdc,BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl, string testPathStaticXML = null)
        {
           // The field persists on the instance, so a test path stays in use for later calls.
           _staticxmlDirPath = testPathStaticXML;
           // Overload that allows the static PDC file path to be supplied.
            this.Update(pdc, ippBidiData, printerName, ref strDefaultPdl);
        }

        /// <summary>
        /// Update PDC if required feature and option nodes are missing.
        /// </summary>
        /// <param name="pdc">Existing PDC</param>
        /// <param name="ippBidiData">The bidi data.</param>
        /// <param name="printerName">Name of queue.</param>
        /// <param name="strDefaultPdl">Default PDL used by the device.</param>
        public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName,ref string strDefaultPdl)
        {
            try
            {
                if (string.IsNullOrEmpty(_staticxmlDirPath))
                {
                    // Default file in the installed package, used when no path was set.
                    _staticxmlDirPath = Path.Combine(Package.Current.InstalledLocation.Path, "IXVEVO.PSA.PELMELIAPrintLib", "SupportedFiles\\Static_PDC.xml");
                }

                if (!_fileSystemManager.Exists(_staticxmlDirPath))
                {
                    // Without the static file the PDC is left untouched.
                    return;
                }

                string devicecid = ippBidiData.DeviceCID;

                // The static content is chosen by the device CID.
                var document = _commonUtil.ExtractXmlDocumentFromFileWithCID(Path.GetDirectoryName(_staticxmlDirPath), Path.GetFileName(_staticxmlDirPath), devicecid);
                var elementToImport = document.DocumentElement;
                var destinationDocumentRoot = pdc.DocumentElement;

                if (elementToImport == null)
                {
                    return;
                }

                foreach (var childNode in elementToImport.ChildNodes)
                {
                    // Nodes without a local name, such as text nodes, are skipped.
                    if (childNode.LocalName == null) continue;

                    var importedChild = pdc.ImportNode(childNode, true);
                    // Same-named root children are collected into a list first so removal does not
                    // disturb the enumeration.
                    var matchingChildNodes = destinationDocumentRoot.ChildNodes.Where(ch => ch.LocalName?.Equals(childNode.LocalName) ?? false).ToList();

                    if (matchingChildNodes.Any())
                    {
                        foreach (var matchingChildNode in matchingChildNodes)
                        {
                            // Static features replace the device's versions entirely rather than
                            // merging options.
                            destinationDocumentRoot.RemoveChild(matchingChildNode);
                        }
                    }

                    // Imported nodes go at the end of the root, so replaced features change
                    // position.
                    destinationDocumentRoot.AppendChild(importedChild);

                }
            }
            catch (Exception ex)
            {
                // Failures leave the PDC partly merged; earlier replacements are not rolled back.
                _log.E(() => ex);
            }
        }
    }
}
