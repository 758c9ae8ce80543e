/*
 * Copies XML support files from the app package into the local app folder and into per-queue
 * folders, saves and reloads per-queue device property bag and modified PDC text, builds print
 * schema elements, and filters conditional CID sections out of a static PDC. Per-queue locations
 * come from the queue helper's DPB and QPB paths, so each Save and Load pair that shares a DPB
 * path and file name works on the same file. Most members catch exceptions and log the message,
 * then return null, an empty string or nothing, so callers must check results rather than expect a
 * throw. UpdateDevicePropertyBagFeatures and ExtractXmlDocumentFromFileWithCID have no handler and
 * let errors reach the caller. Dump output is written only when the config's IsDumpEnabled flag is
 * set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata.Ecma335;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Windows.Data.Xml.Dom;
using PelbeVex.Constants;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using Windows.Storage;
using IStorageFile = Windows.Storage.IStorageFile;

namespace PelbeVex
{
    /// <summary>
    /// Common utility file
    /// </summary>
    public class CommonUtil : ICommonUtil
    {
        /// <summary>
        /// Injected collaborators; nearly all file, folder, path, string and XML work goes through
        /// these so each can be substituted, which is why plain framework calls are rare in this
        /// class.
        /// </summary>
        private readonly IPSALogger _log;
        private readonly IPathWrapper _path;
        private readonly IFileSystemManager _fileMan;
        private readonly IStorageFileWrapper _storage;
        private readonly IStorageFolderWrapper _storageFolder;
        private readonly IApplicationDataWrapper _appdata;
        private readonly IXElementWrapper _xElement;
        private readonly IDirectoryWrapper _directory;
        private readonly IPackageWrapper _package;
        private readonly IStringWrapper _string;
        private readonly IQueueHelper _queue;
        private readonly IXmlManager _xmlManager;
        private readonly IXmlDocumentWrapper _xmlDocument;
        private readonly IFileWrapper _file;
        private readonly IConfigManager _configManager;
        /// <summary>
        /// Marker text that ParseCID looks for: any line containing it is a conditional marker, and
        /// a marker line that also contains XmlSeparatorEnd closes the section.
        /// </summary>
        private const string XmlSeparator = "CID CONDITIONAL ";
        private const string XmlSeparatorEnd = "END PART";

        /// <summary>
        /// Only stores the dependencies; nothing is validated or loaded here.
        /// </summary>
        public CommonUtil(RalbeTia.IPSALogger logger, IPathWrapper path, IFileSystemManager fileman, IStorageFileWrapper storage, IXElementWrapper xElement,
            IApplicationDataWrapper appdata, IPackageWrapper package, IDirectoryWrapper directory, IStorageFolderWrapper storageFolder, IStringWrapper stringw, IQueueHelper queue, IXmlManager xmlManager, IXmlDocumentWrapper xmlDocument, IFileWrapper file, IConfigManager configManager)
        {
            _log = logger;
            _path = path;
            _fileMan = fileman;
            _storage = storage;
            _xElement = xElement;
            _appdata = appdata;
            _package = package;
            _directory = directory;
            _storageFolder = storageFolder;
            _string = stringw;
            _queue = queue;
            _xmlManager = xmlManager;
            _xmlDocument = xmlDocument;
            _file = file;
            _configManager = configManager;
        }

        /// <summary>
        /// Loading the xml file
        /// </summary>
        /// <param name="path"> path of xml file</param>
        /// <param name="key"> configkit key</param>
        /// <returns> Xml document</returns>
        public Windows.Data.Xml.Dom.XmlDocument LoadXML(string path, string key)
        {
            // Stays null when the combined file does not exist or any step throws, so a null
            // return means either missing or unreadable.
            Windows.Data.Xml.Dom.XmlDocument doc = null;
            try
            {
                var file = _path.Combine(path, key);
                if (_fileMan.Exists(file))
                {
                    // Both asynchronous calls are blocked on with GetResult, so this method is
                    // synchronous and holds its caller's thread until the file is parsed.
                    var xmlFile = _storage.GetFileFromPathAsync(file).GetAwaiter().GetResult();
                    doc = _xmlDocument.LoadFromFileAsync(xmlFile).GetAwaiter().GetResult();
                }
            }
            catch (Exception exe)
            {
                _log.E($"Failed to load XML from {path},{key}. Cause: {exe.Message}");
            }
            return doc;
        }

        /// <summary>
        /// Copy config file from printlib directory to appcache directory
        /// </summary>
        public async Task CopyConfigurationFile()
        {
            try
            {
                // The source is the AppConfig.xml shipped in the package's install location; it is
                // copied into the local app data folder under the same name.
                var sourceFilePath = _path.Combine(this._package.GetCurrentInstalledLocationPath(),
                    "IXVEVO.PSA.PELMELIAPrintLib","SupportedFiles","AppConfig.xml");
                _log.I(() => "CopyConfigurationFile, Configuration source file path: " + sourceFilePath);
                // A missing source file is skipped with no log entry, and the method still logs
                // its exit.
                if (_fileMan.Exists(sourceFilePath))
                {
                    var appConfig = await this._storage.GetFileFromPathAsync(sourceFilePath);
                    _log.I(() => "Copy configuration file from Installed location into app storage location : " +
                                 _path.Combine(_appdata.GetCurrentLocalFolderPath(), "AppConfig.xml"));
                    // ReplaceExisting makes repeated calls overwrite the earlier copy instead of
                    // failing on a name collision.
                    await appConfig.CopyAsync(this._appdata.GetCurrentLocalFolder(), "AppConfig.xml",
                        NameCollisionOption.ReplaceExisting);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged at info level and swallowed, so the returned task completes
                // normally even when the copy failed.
                _log.I(() => ex.Message);
            }
            _log.I(() => "CopyConfigurationFile Exited");
        }

        /// <summary>
        /// Copy Preset file from printlib directory to the QPB directory of the queue
        /// </summary>
        public async Task CopyPresetFile(string strPrinterName)
        {
            try
            {
                // Packaged Presets.xml is copied into the queue's QPB folder, keeping its file
                // name.
                var sourceFilePath = _path.Combine(this._package.GetCurrentInstalledLocationPath(), "IXVEVO.PSA.PELMELIAPrintLib", "Snapshot", "QPB", "Presets.xml");
                _log.I(() => "CopyPresetFile, Preset source file path :" + sourceFilePath);
                if (_fileMan.Exists(sourceFilePath))
                {
                    IStorageFile presetFile = null;
                    presetFile = await _storage.GetFileFromPathAsync(sourceFilePath);
                    var filepath = _queue.GetQPBPath(strPrinterName);
                    // A blank QPB path is logged and skipped; otherwise the folder is created if
                    // needed before it is opened, because GetFolderFromPathAsync needs an existing
                    // folder.
                    if (!_string.IsNullOrWhiteSpace(filepath))
                    {
                        if (!_directory.Exists(filepath))
                        {
                            _directory.CreateDirectory(filepath);
                        }
                        var destinationFolder = await this._storageFolder.GetFolderFromPathAsync(filepath);
                        _log.I(() =>"CopyPresetFile, Preset destination folder path :" + destinationFolder.Path);
                        const string strPreset = "Presets.xml";
                        // An existing Presets.xml for the queue is overwritten.
                        await presetFile.CopyAsync(destinationFolder, strPreset, NameCollisionOption.ReplaceExisting);
                    }
                    else
                    {
                        _log.I(() => "GetQPBPath is empty or null");
                    }
                }
            }
            catch (Exception ex)
            {
                _log.I(() => ex.Message);
            }
            _log.I(() => "CopyPresetFile Exited");
        }

        /// <summary>
        /// CreateOptionNode xml
        /// </summary>
        /// <param name="pdc">xml document</param>
        /// <param name="nameSpace">namespace</param>
        /// <param name="strName">node name</param>
        /// <param name="strType">feature type</param>
        /// <param name="strDefault">default value of node </param>
        /// <param name="strDataType">data type of node </param>
        /// <param name="innerText">innerText of node</param>
        /// <returns>created node</returns>
        public Windows.Data.Xml.Dom.XmlElement CreateOptionNodeXmlDoc(Windows.Data.Xml.Dom.XmlDocument pdc, string nameSpace, string strName, string strType, string strDefault, string strDataType = "", string innerText = "")
        {
            Windows.Data.Xml.Dom.XmlElement windowsImageNode = null;
            try
            {
                // The element is created by pdc's owner document but not appended anywhere; the
                // caller must insert it. A null pdc or a document without a root element throws
                // here and the method returns null.
                windowsImageNode = pdc.DocumentElement.OwnerDocument.CreateElementNS(nameSpace, strName);
                if (windowsImageNode != null)
                {
                    // psf2:psftype is always set, while psf2:default, xsi:type and the inner text
                    // are added only for non-empty arguments, so the empty defaults leave those
                    // out.
                    windowsImageNode.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:psftype", strType);//Required attribute for MS schema validation
                    if (!_string.IsNullOrEmpty(strDefault))
                    {
                        windowsImageNode.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:default", strDefault);//Required attribute for MS schema validation
                    }
                    if (!_string.IsNullOrEmpty(strDataType))
                    {
                        windowsImageNode.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", strDataType);//Required attribute for MS schema validation 
                    }
                    if (!_string.IsNullOrEmpty(innerText))
                    {
                        windowsImageNode.InnerText = innerText;  //For Option tag need both value and first as option tag. 
                    }
                }
            }
            catch (Exception ex)
            {
                _log.I(() => ex.Message);

            }
            return windowsImageNode;
        }
        /// <summary>
        /// CreateScoredPropertyNode xml
        /// </summary>
        /// <param name="pdc">xml document</param>
        /// <param name="nameSpace">namespace</param>
        /// <param name="strName">node name</param>
        /// <param name="strType">feature type</param>
        /// <param name="strDefault">default value of node </param>
        /// <param name="strDataType">data type of node </param>
        /// <param name="innerText">innerText of node</param>
        /// <returns>created node</returns>
        public Windows.Data.Xml.Dom.XmlElement CreateScoredPropertyXmlDoc(Windows.Data.Xml.Dom.XmlDocument pdc, string nameSpace, string strName, string strType, string strDefault, string strDataType = "", string innerText = "")
        {
            Windows.Data.Xml.Dom.XmlElement windowsImageNode = null;
            try
            {
                // Same creation as CreateOptionNodeXmlDoc, but this variant does not always set
                // psf2:psftype.
                windowsImageNode = pdc.DocumentElement.OwnerDocument.CreateElementNS(nameSpace, strName);
                if (windowsImageNode != null)
                {
                    if (!_string.IsNullOrEmpty(strDefault))
                    {
                        windowsImageNode.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:default", strDefault);//Required attribute for MS schema validation
                    }
                    // xsi:type and psf2:psftype are written together and only when strDataType is
                    // non-empty; with an empty strDataType, strType is ignored entirely.
                    if (!_string.IsNullOrEmpty(strDataType))
                    {
                        windowsImageNode.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", strDataType);//Required attribute for MS schema validation 
                        windowsImageNode.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:psftype", strType);//Required attribute for MS schema validation
                    }
                    if (!_string.IsNullOrEmpty(innerText))
                    {
                        windowsImageNode.InnerText = innerText; 
                    }
                }
            }
            catch (Exception ex)
            {
                _log.I(() => ex.Message);

            }
            return windowsImageNode;
        }
        /// <summary>
        /// CreateOptionOrPropertyNode xml
        /// </summary>
        /// <param name="ixmlNode">xml node whose owner document creates the node</param>
        /// <param name="nameSpace">namespace</param>
        /// <param name="strName">node name</param>
        /// <param name="strType">feature type</param>
        /// <param name="strDefault">default value of node </param>
        /// <param name="strDataType">data type of node </param>
        /// <param name="innerText">innerText of node</param>
        /// <returns>created node</returns>
        public Windows.Data.Xml.Dom.XmlElement CreateOptionOrPropertyNode(IXmlNode ixmlNode, string nameSpace, string strName, string strType, string strDefault, string strDataType = "", string innerText = "")
        {
            Windows.Data.Xml.Dom.XmlElement windowsImageNode = null;
            try
            {
                // Works from any node rather than a document: the node's OwnerDocument creates the
                // element, which again is returned unattached. A null ixmlNode leads to a logged
                // exception and a null return.
                windowsImageNode = ixmlNode.OwnerDocument.CreateElementNS(nameSpace, strName);
                if (windowsImageNode != null)
                {
                    // Attribute rules match CreateOptionNodeXmlDoc: psftype always, the rest only
                    // when non-empty.
                    windowsImageNode.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:psftype", strType);//Required attribute for MS schema validation
                    if (!_string.IsNullOrEmpty(strDefault))
                    {
                        windowsImageNode.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:default", strDefault);//Required attribute for MS schema validation
                    }
                    if (!_string.IsNullOrEmpty(strDataType))
                    {
                        windowsImageNode.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", strDataType);//Required attribute for MS schema validation
                    }
                    if (!_string.IsNullOrEmpty(innerText))
                    {
                        windowsImageNode.InnerText = innerText;  //For Option tag need both value and first as option tag. 
                    }
                }
            }
            catch (Exception ex)
            {
                _log.I(() => ex.Message);
            }
            return windowsImageNode;
        }
        /// <summary>
        /// CopyConstraintFile
        /// </summary>
        /// <param name="strPrinterName">Queue string</param>
        public void CopyConstraintFile(string strPrinterName)
        {
            // Blocks the calling thread with Wait until the async copy finishes; the async method
            // catches its own exceptions, so normal failures do not surface here.
            CopyConstraintFileAsync(strPrinterName).Wait();
        }

        /// <summary>
        /// CopyConstraintFile Async
        /// </summary>
        /// <param name="strPrinterName"></param>
        /// <returns></returns>
        public async Task CopyConstraintFileAsync(string strPrinterName)
        {
            try
            {
                // The packaged constraints.xml is copied into the queue's DPB folder under the
                // different name PSAconstraints.xml.
                var sourceFilePath= _path.Combine(this._package.GetCurrentInstalledLocationPath(), "IXVEVO.PSA.PELMELIAPrintLib", 
                    "Snapshot", "DPB", "constraints.xml");
                _log.I(()=> "Constraints file, Constraints source file path :" + sourceFilePath);
                // Unlike the config and preset copies, a missing source file is logged here.
                if (_fileMan.Exists(sourceFilePath))
                {
                    var strDpbDir = _queue.GetDPBPath(strPrinterName);
                    if (!_string.IsNullOrWhiteSpace(strDpbDir))
                    {
                        // The DPB folder is created on demand because GetFolderFromPathAsync needs
                        // it to exist.
                        if (!_directory.Exists(strDpbDir))
                        {
                            _directory.CreateDirectory(strDpbDir);
                        }

                        var destinationFolder = await this._storageFolder.GetFolderFromPathAsync(strDpbDir);
                        _log.I(()=> "ConstraintsFile, Constraints destination folder path :" + destinationFolder.Path);
                        var constraintsFile = await this._storage.GetFileFromPathAsync(sourceFilePath);
                        // ReplaceExisting lets a later call refresh the queue's constraints copy.
                        await constraintsFile.CopyAsync(destinationFolder, "PSAconstraints.xml", NameCollisionOption.ReplaceExisting);
                    }
                    else
                    {
                        _log.I(() => "GetDPBPath is null or empty");
                    }
                }
                else
                {
                    _log.I(() => "ConstraintsFile,Default constraints source file does not exist" + sourceFilePath);
                }
            }
            catch (Exception ex)
            {
                _log.I(() => ex.Message);
            }
            _log.I(() => "CopyConstraintFile Exited");
        }

        /// <summary>
        /// Save Device Property Bag file in disk
        /// </summary>
        /// <param name="dpb"></param>
        /// <param name="printerName"></param>
        public void SaveDevicePropertyBag(System.Xml.XmlDocument dpb, string printerName)
        {
            try
            {
                // The folder is created if missing, so the first save for a new queue works; the
                // file is PdlDPB.xml, which LoadDevicePropertyBag reads back.
                var tmpDPBDir = _queue.GetDPBPath(printerName);
                if (!_directory.Exists(tmpDPBDir))
                {
                    _directory.CreateDirectory(tmpDPBDir);
                }

                var filePath = _path.Combine(tmpDPBDir, "PdlDPB.xml");

                _log.I(() => "SaveDevicePropertyBag Started");
                _log.I(() => "SaveDevicePropertyBag, source file path: " + filePath);
                // The whole document is serialized with OuterXml and written as text.
                _fileMan.WriteAllText(filePath, dpb.OuterXml);
            }
            catch (Exception ex)
            {
                _log.I(() => ex.Message);
            }
            _log.I(() => "SaveDevicePropertyBag Exited");
        }

        /// <summary>
        /// Load DPB file from disk
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public string LoadDevicePropertyBag(string printerName)
        {
            // Returned unchanged, as an empty string, if either read throws.
            var strDpb = string.Empty;
            try
            {
                var paperSizeFolder = this._queue.GetDPBPath(printerName);
                var filePath = _path.Combine(paperSizeFolder, "PdlDPB.xml");
               
                // Fallback used when the queue has no saved PdlDPB.xml yet: the packaged
                // DefaultDPBParsed.xml.
                var strDefaultDPBPath = _path.Combine(this._package.GetCurrentInstalledLocationPath(), "IXVEVO.PSA.PELMELIAPrintLib", "SupportedFiles", "DefaultDPBParsed.xml");

                _log.I(() => "LoadDevicePropertyBag Started");
                _log.I(()=> "LoadDevicePropertyBag, source file path: " + filePath);
                // A saved per-queue bag takes priority over the packaged default; if the default
                // is also unreadable the exception is logged and the empty string is returned.
                if (this._fileMan.Exists(filePath))
                {
                    strDpb = _fileMan.ReadAllText(filePath);
                }
                else
                {
                    strDpb = this._fileMan.ReadAllText(strDefaultDPBPath);
                }
            }
            catch (Exception ex)
            {
                _log.I(() => ex.Message);
            }
            _log.I(() => "LoadDevicePropertyBag Exited");
            return strDpb;
        }

        /// <summary>
        /// Update Device Property Bag Features
        /// </summary>
        /// <param name="dpb"></param>
        public IXmlDevicePropertyBagWrapper UpdateDevicePropertyBagFeatures(string printerName, IXmlDevicePropertyBagWrapper dpb, bool isPdfPassthrough, string productType)
        {
            // The merge runs only for non-passthrough jobs whose product type is not PCL3GUIBERT;
            // in every other case dpb is returned untouched.
            if (!isPdfPassthrough && productType != "PCL3GUIBERT")
            {
                var createdDate = _xmlManager.GetXmlNodeByName(dpb.Xml, "CreatedDate");
                var mdlNode = _xmlManager.GetXmlNodeByName(dpb.Xml, "MDL");
                // Both the CreatedDate and MDL nodes must exist and have non-blank text, since
                // they form the lookup path.
                if (createdDate != null && !string.IsNullOrWhiteSpace(createdDate.InnerText.ToString()) && mdlNode != null && !string.IsNullOrWhiteSpace(mdlNode.InnerText.ToString()))
                {
                    // Path is temp directory, then LFPDPBs, then the CreatedDate text, then the
                    // MDL text with spaces removed plus "_PCL3GUIBERT"; for example MDL "Model A
                    // 1" gives the file name "ModelA1_PCL3GUIBERT".
                    var lfpDpbTempFilePath = _path.Combine(_log.TempDirectory,"LFPDPBs", createdDate.InnerText.ToString(), mdlNode.InnerText.ToString().Replace(" ", "") + "_PCL3GUIBERT");
                    if (_fileMan.Exists(lfpDpbTempFilePath))
                    {
                        var dpbLFP = _fileMan.ReadAllText(lfpDpbTempFilePath);
                        var tempDevicePropertyBag = _xmlManager.ParseXml<IXmlDevicePropertyBagWrapper>(dpbLFP);
                        var dpbDoc = dpb.Xml;
                        // Only the features listed in StringConstant.Pcl3FeaturedSupported are
                        // copied; a feature whose value is null in the temp bag leaves dpb's value
                        // unchanged.
                        foreach (var feature in StringConstant.Pcl3FeaturedSupported)
                        {
                            var featureValue = tempDevicePropertyBag.GetFeatureValue(feature);
                            if (featureValue != null)
                            {
                                // The XPath selects a Feature element by its name attribute and
                                // rewrites its value attribute in the document in place.
                                _xmlManager.UpdateNodeAttribute(dpbDoc, "Feature[@name='" + feature + "']", "value", featureValue);
                            }
                        }
                        // Re-initializing makes the wrapper reflect the edited document; the same
                        // wrapper instance is returned.
                        dpb.Initialize(dpbDoc);
                    }
                }
            }
            return dpb;
        }

        /// <summary>
        /// Save PDC document to disk
        /// </summary>
        /// <param name="pdc"></param>
        public void SavePDCdocument(Windows.Data.Xml.Dom.XmlDocument pdc, string printerName)
        {
            try
            {
                // Writes ModifiedPDC.xml into the queue's DPB folder; unlike SaveDevicePropertyBag
                // it does not create the folder first, so a missing folder ends in a logged
                // exception.
                var tmpDPBDir = _queue.GetDPBPath(printerName);

                var filePath = _path.Combine(tmpDPBDir, "ModifiedPDC.xml");

                _log.I(() => "SaveDevicePropertyBag Started");
                _log.I(() => "SaveDevicePropertyBag, source file path: " + filePath);
                // GetXml serializes the whole Windows DOM document to a string before writing.
                _fileMan.WriteAllText(filePath, pdc.GetXml());
            }
            catch (Exception ex)
            {
                _log.I(() => ex.Message);
            }
            _log.I(() => "SaveDevicePropertyBag Exited");
        }

        /// <summary>
        /// Load PDC document from disk
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public string LoadPDCdocument(string printerName)
        {
            // Stays empty when no ModifiedPDC.xml has been saved for the queue; unlike
            // LoadDevicePropertyBag there is no packaged default.
            var strDpb = string.Empty;
            try
            {
                var paperSizeFolder = this._queue.GetDPBPath(printerName);
                var filePath = _path.Combine(paperSizeFolder, "ModifiedPDC.xml");

                _log.I(() => "LoadDevicePropertyBag Started");
                _log.I(()=> "LoadDevicePropertyBag, source file path: " + filePath);
                if (this._fileMan.Exists(filePath))
                {
                    strDpb = _fileMan.ReadAllText(filePath);
                }
            }
            catch (Exception ex)
            {
                _log.I(() => ex.Message);
            }
            _log.I(() => "LoadDevicePropertyBag Exited");
            return strDpb;
        }

        /// <summary>
        /// ExtractXmlDocumentFromFileWithCID
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="key"></param>
        /// <param name="strCID"></param>
        /// <returns></returns>
        public Windows.Data.Xml.Dom.XmlDocument ExtractXmlDocumentFromFileWithCID(string filePath, string key, string strCID)
        {
            var windowsDocument = new Windows.Data.Xml.Dom.XmlDocument();
            // The file is read line by line so ParseCID can judge each line on its own; read or
            // parse failures propagate to the caller.
            var staticPdc = _fileMan.ReadAllLines(_path.Combine(filePath, key));
            var staticXmlStr = ParseCID(staticPdc, strCID);
            // The filtered text is parsed into a new Windows DOM document, which is returned.
            _xmlManager.LoadXml(windowsDocument, staticXmlStr);
            return windowsDocument;
        }
        /// <summary>
        /// Keeps the lines of the static PDC that are not excluded by a conditional CID section
        /// </summary>
        /// <param name="staticPDC"></param>
        /// <param name="strCID"></param>
        /// <returns></returns>
        private string ParseCID(string[] staticPDC, string strCID)
        {
            // Kept lines are concatenated with no separator, so line breaks are dropped from the
            // output.
            string staticPdc = string.Empty;
            // Copying starts enabled, so text before the first marker is always kept.
            bool blCopy = true;
            foreach (string strLine in staticPDC)
            {
                bool blCID = false;
                // Each marker line switches copying on when it names strCID or is an end marker,
                // and off otherwise; marker lines themselves are never copied. With strCID "A1"
                // and lines "<r>", "CID CONDITIONAL B2", "<x/>", "CID CONDITIONAL END PART",
                // "</r>", the result is "<r></r>"; with "B2" it is "<r><x/></r>".
                if (strLine.Contains(XmlSeparator))
                {
                    blCID = true;
                    // The end text is checked only inside this branch, so an end marker must also
                    // contain XmlSeparator to take effect.
                    blCopy = strLine.Contains(strCID) || strLine.Contains(XmlSeparatorEnd);
                }
                if (blCopy && !blCID)
                {
                    staticPdc += strLine;
                }
            }
            return staticPdc;
        }

        /// <summary>
        /// GetNamespacePrefix
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <param name="url"></param>
        /// <param name="defaultName"></param>
        /// <returns></returns>
        public string GetNamespacePrefix(Windows.Data.Xml.Dom.XmlDocument xmlDocument, string url, string defaultName)
        {
            // The document is serialized and reparsed as an XElement so the prefix bound to url on
            // the root element can be looked up.
            string namespacePrefix = _xElement.Parse(xmlDocument.GetXml(), LoadOptions.None).GetPrefixOfNamespace(url);
            if (_string.IsNullOrEmpty(namespacePrefix))
            {
                // When url has no prefix, defaultName is used and an xmlns declaration for it is
                // added to the root element, so later elements using that prefix resolve.
                namespacePrefix = defaultName;
                // The default prefix is declared on the root element for url.
                xmlDocument.DocumentElement.SetAttribute("xmlns:" + namespacePrefix, url);
            }
            return namespacePrefix;
        }
        /// <summary>
        /// gets maximm of two input objects
        /// </summary>
        /// <typeparam name="T"> Any Object</typeparam>
        /// <param name="item1"></param>
        /// <param name="item2"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public T GetMaxOrDefault<T>(T item1, T item2, T defaultValue = default) where T : IComparable<T>
        {
            // The null check can only succeed for reference types, because nullable value types do
            // not meet the IComparable<T> constraint; for value types defaultValue is never
            // returned.
            if (item1 is null || item2 is null)
            {
                return defaultValue;
            }

            // On a tie item2 is returned; for example 3 and 5 give 5, and two equal items give
            // item2.
            return (item1.CompareTo(item2) <= 0) ? item2 : item1;
        }

        /// <summary>
        /// gets minimum of two input objects
        /// </summary>
        /// <typeparam name="T"> Any Object</typeparam>
        /// <param name="item1"></param>
        /// <param name="item2"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public T GetMinOrDefault<T>(T item1, T item2, T defaultValue = default) where T : IComparable<T>
        {
            if (item1 is null || item2 is null)
            {
                return defaultValue;
            }

            // On a tie item2 is returned here as well; for example 3 and 5 give 3.
            return (item1.CompareTo(item2) >= 0) ? item2 : item1;
        }

        /// <summary>
        /// Save PrintTicket to disk
        /// </summary>
        /// <param name="pt"></param>
        public async Task SavePrintTicket(Windows.Data.Xml.Dom.XmlDocument pt)
        {
            // Writes only when dumping is enabled, reading the config on each call.
            if (_configManager.GetConfigValues().IsDumpEnabled)
            {
                // Uses ApplicationData.Current directly rather than the injected wrapper, and
                // replaces any earlier WorkflowPt.xml, so only the most recent ticket is kept.
                StorageFile file = await Windows.Storage.ApplicationData.Current.LocalFolder.CreateFileAsync("WorkflowPt.xml", CreationCollisionOption.ReplaceExisting);
                await pt.SaveToFileAsync(file);
            }
        }

        /// <summary>
        /// Dump a file named with the current date and time into the local folder
        /// </summary>
        /// <param name="name">Name of the file</param>
        /// <param name="contents">Content of the file</param>
        public void DumpFileWithDateTimeAsync(string name, string contents)
        {
            // A blank name or blank contents skips the dump before the config is read.
            if (_string.IsNullOrWhiteSpace(name) || _string.IsNullOrWhiteSpace(contents))
                return;

            if (!_configManager.GetConfigValues().IsDumpEnabled)
                return;

            var localfolderPath = _appdata.GetCurrentLocalFolderPath();
            // The local folder is created if missing before the file path is built in it.
            if (!_directory.Exists(localfolderPath))
            {
                _directory.CreateDirectory(localfolderPath);
            }

            // The file name is a timestamp in the given year-day-month and time format, with seven
            // fractional-second digits, followed by a dash and name, so successive dumps with the
            // same name get distinct files.
            var path = _path.Combine(localfolderPath, $"{DateTime.Now:yyyy-dd-MM--HH-mm-ss-fffffff}-{name}");
            // The returned task is not awaited, so this method returns before the write finishes
            // and write errors are not seen here.
            _file.WriteAllTextAsync(path, contents);
        }
    }
}
