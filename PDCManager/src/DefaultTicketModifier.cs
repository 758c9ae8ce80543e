/*
 * Loads a snapshot default print ticket from the installed package and fills it with defaults for
 * the printer queue. The media size and media type defaults from the bidi data are mapped through
 * FeatureMapper, and the default PDL is passed in by the caller. These replace the ticket's
 * PageMediaType, PageMediaSize and JobDeviceLanguage nodes. The result is written as
 * DefaultTicket.xml into the queue's DPB folder, but only when at least one node was replaced.
 */
using System;
using System.IO;
using IXVEVO.PSA.PrintSchema.Namespaces;
using PDCManager.Interfaces;
using RalbeTia;
using PelbeVex;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;

namespace PDCManager
{
    /// <summary>
    /// Class modifies default ticket based on IPP/bidi defaults.
    /// </summary>
    /// <seealso cref="IPDCFeatureHandler" />
    public class DefaultTicketModifier : IPDCFeatureHandler
    {
        #region PRIVATE MEMBERS

        private readonly IPSALogger _log;
        private readonly ICommonUtil _commonUtil;
        private readonly IQueueHelper _queue;
        private readonly IFileSystemManager _fileSystemManager;
        /// <summary>
        /// Holds the loaded ticket from Initialize in Update until the replacements in
        /// ReplaceFeatureNodes, so Initialize must run first; its Data is the text that gets
        /// written out.
        /// </summary>
        private readonly IXmlPrintTicketWrapper _defaultTicketXml;
        private readonly IPathWrapper _path;
        private readonly IPackageWrapper _package;
        private readonly IStringWrapper _string;

        #endregion

        #region CONSTRUCTORS/DESTRUCTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultTicketModifier" /> class.
        /// </summary>
        public DefaultTicketModifier(IPSALogger log, ICommonUtil commonUtil, IQueueHelper queue, IFileSystemManager fileman, IXmlPrintTicketWrapper xmlPrintTicketWrapper, IPathWrapper pathWrapper, IPackageWrapper package, IStringWrapper stringWrapper)
        {
            _log = log;
            _commonUtil = commonUtil;
            _queue = queue;
            _fileSystemManager = fileman;
            _string = stringWrapper;
            _defaultTicketXml = xmlPrintTicketWrapper;
            _path = pathWrapper;
            _package = package;
        }

        #endregion


        #region PUBLIC METHODS

        /// <summary>
        /// Updates the specified PDC.
        /// </summary>
        /// <param name="pdc">The PDC.</param>
        /// <param name="ippBidiData">The IPP bidi data.</param>
        /// <param name="printerName">Name of the printer.</param>
        /// <param name="strDefaultPdl">The default PDL.</param>
        public void Update(
            XmlDocument pdc,
            BIDIManager.Templates.BidiDataTemplate ippBidiData,
            string printerName,
            ref string strDefaultPdl)
        {
            try
            {
                _log.I(() => "UpdateDefaultTicket() Started");

                // If this snapshot file is absent, Update logs and returns, and no ticket is
                // written.
                var sourcePath = _package.GetCurrentInstalledLocationPath() + @"\IXVEVO.PSA.PELMELIAPrintLib\Snapshot\DPB\DefaultTicket.xml";

                if (!_fileSystemManager.Exists(sourcePath))
                {
                    _log.W("Snapshot PT not found");
                    _log.I(() => "UpdateDefaultTicket() End");
                    
                    return;
                }

                // LoadXML takes the directory and the file name separately, so the full path is
                // split here.
                var doc = _commonUtil.LoadXML(Path.GetDirectoryName(sourcePath), Path.GetFileName(sourcePath));
                _defaultTicketXml.Initialize(doc);

                // Get default media size
                FeatureMapper.optionMap.TryGetValue(ippBidiData.MediaSizeDefault, out string strMediaSize);

                // Get default media type
                FeatureMapper.LFPMediaTypeOptions.TryGetValue(ippBidiData.MediaTypeDefault, out string strDefaultType);

                // A default with no entry in its map leaves its string null, and
                // ReplaceFeatureNodes skips it. When nothing at all is replaced, no file is
                // written.
                if (!this.ReplaceFeatureNodes(strDefaultPdl, strMediaSize, strDefaultType))
                {
                    _log.W("Snapshot PT not found");
                    return;
                }

                var path = _path.Combine(_queue.GetDPBPath(printerName), "DefaultTicket.xml");
                _fileSystemManager.WriteAllText(path, _defaultTicketXml.Data);
                _log.I(() => "UpdateDefaultTicket() End");
            }
            catch (Exception ex)
            {
                // Any exception, for example from loading the XML or writing the file, is logged
                // here and does not reach the caller.
                _log.E(ex);
            }
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Replaces the feature nodes.
        /// </summary>
        /// <param name="strDefaultPdl">The default PDL.</param>
        /// <param name="strMediaSize">Size of the media.</param>
        /// <param name="strDefaultType">Default type of the media.</param>
        /// <returns>replace pass/fail</returns>
        private bool ReplaceFeatureNodes(string strDefaultPdl, string strMediaSize,string strDefaultType)
        {
            // The non-short-circuit | runs all three replacements even after one has succeeded,
            // while each && skips its own replacement when the value is null or whitespace. For
            // example, if only the media size is mapped and the PDL is blank, the result is false
            // | true | false, which is true. The PDL gets the "ns0000:" prefix to form the option
            // name.
            return (!_string.IsNullOrWhiteSpace(strDefaultType)
                    && _defaultTicketXml.ReplaceExistingFeatureNode("psk:PageMediaType", strDefaultType))
                | (!_string.IsNullOrWhiteSpace(strMediaSize)
                    && _defaultTicketXml.ReplaceExistingFeatureNode("psk:PageMediaSize", strMediaSize))
                | (!_string.IsNullOrWhiteSpace(strDefaultPdl)
                    && _defaultTicketXml.ReplaceExistingFeatureNode("psk:JobDeviceLanguage", "ns0000:" + strDefaultPdl));
        }

        #endregion
    }
}
