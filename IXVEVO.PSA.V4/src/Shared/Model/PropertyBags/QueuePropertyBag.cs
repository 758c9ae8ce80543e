/*
 * Serves queue-level settings from XML files: a read-only snapshot under the installed package and
 * a per-queue folder given by IQueueHelper.GetQPBPath(QueueName). The constructor reads the
 * snapshot property bag to get the driver name and the custom media sizes string. Preset reads try
 * the queue folder first and fall back to the snapshot. Writes go only to the queue folder:
 * SetCustomXML stores a preset file plus the Presets index, and SetXMLToByteArray removes a preset
 * entry and its file. Failures are logged and return null or empty values instead of throwing.
 * QueueName must be set before any queue-folder operation.
 */
using IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using PelbeVex.Constants;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.PropertyBags
{
    internal class QueuePropertyBag : IQueuePropertyBag
    {
        private readonly IQueueHelper _queue;
        /// <summary>
        /// Filled from the snapshot in the constructor. It stays null if construction fails before
        /// that step.
        /// </summary>
        private string _CustomMediaSizesString;
        /// <summary>
        /// The installed package root with the print library subfolder appended. The snapshot
        /// folder is built under it.
        /// </summary>
        protected readonly string _AppPath;
        private readonly string _QPBFolder;
        private readonly IStringWrapper _string;
        private readonly IDirectoryWrapper _directory;
        private readonly IFileSystemManager _fileMan;
        private readonly IPathWrapper _path;
        private readonly IXElementWrapper _xElement;
        private readonly IEncodingWrapper _encoding;
        private readonly RalbeTia.IPSALogger _log;

        public string CustomMediaSizesString
        {
            get => this._CustomMediaSizesString;
            set => this._CustomMediaSizesString = value;
        }

        /// <summary>
        /// Always reports write authority.
        /// </summary>
        public bool HasQPBWritingAuthority => true;

        public String PrinterDriverName { get; private set; }

        /// <summary>
        /// Holds whatever was last assigned through Presets. setPresetXML writes it out as the
        /// Presets index.
        /// </summary>
        public XElement PresetsKeys { get; private set; }
        public string QueueName { get; set; }

        /// <summary>
        /// The getter and setter are asymmetric: the getter reloads from disk on every read, while
        /// the setter only stores the value in PresetsKeys.
        /// </summary>
        public XElement Presets
        {
            get => this.LoadPreset(_QPBFolder, QueuePBKeys.Presets);
            set => this.PresetsKeys = value;
        }

        public QueuePropertyBag(XElement xmlPT, string strQname, IQueueHelper queue, IEnumExtension enumExtension, IStringWrapper stringWrapper, IDirectoryWrapper directory,
            IFileSystemManager fileman,IPackageWrapper packageWrapper,
            IPathWrapper path, IXElementWrapper xElement, IEncodingWrapper encoding, RalbeTia.IPSALogger log)
        {
            _queue = queue;
            _string = stringWrapper;
            _directory = directory;
            _fileMan = fileman;
            _path = path;
            _xElement = xElement;
            _encoding = encoding;
            _log = log;
            _AppPath = packageWrapper.GetCurrentInstalledLocationPath() + "\\IXVEVO.PSA.PELMELIAPrintLib";

            try
            {
                this._QPBFolder = _path.Combine(_AppPath, "Snapshot", "QPB");
                // LoadXML returns null when the file is missing. Descendants then throws, and the
                // catch below leaves QueueName, PrinterDriverName and CustomMediaSizesString
                // unset.
                XElement xElement1 = this.LoadXML(this._QPBFolder, QueuePBKeys.QueuePropertyBagPSA);
                Dictionary<string, string> propertybag = new Dictionary<string, string>();
                // Every descendant that has an attribute adds an entry keyed by its first
                // attribute's value, with the element's text as the value. A duplicate key makes
                // Add throw, which stops the rest of the constructor.
                foreach(System.Xml.Linq.XElement Descendant in xElement1.Descendants())
                {
                    if (Descendant.FirstAttribute != null)
                    {
                        propertybag.Add(Descendant.FirstAttribute.Value, Descendant.Value);
                    }   
                }
                this.QueueName = strQname;
                // If no entry is keyed "DriverName", the indexer throws, and the media sizes below
                // are not loaded.
                this.PrinterDriverName = propertybag["DriverName"];
                // Line breaks are stripped, so "A\r\nB" becomes "AB".
                _CustomMediaSizesString = _string.Replace(LoadString(_QPBFolder, QueuePBKeys.CustomMediaSizes), "\r\n", string.Empty, StringComparison.CurrentCulture);
            }
            catch (System.Exception ex)
            {
                _log.E(ex);
            }
        }

        /// <summary>
        /// Always null. Assignments are discarded.
        /// </summary>
        public XElement DCUPolicyXML
        {
            get => null;
            set { }
        }

        /// <summary>
        /// Colons in the key become '!' to form a valid file name. A missing file or a read error
        /// gives an empty string.
        /// </summary>
        protected string LoadString(string folder, string key)
        {
            var strData = string.Empty;
            try
            {
                var strfilename = _path.Combine(folder, _string.Replace(key, ':', '!'));
                if (_fileMan.Exists(strfilename))
                {
                    using (var objReader = new StreamReader(strfilename))
                    {
                        strData = objReader.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                _log.E(ex);
            }
            return strData;
        }

        /// <summary>
        /// Uses the same key-to-file-name mapping as LoadString. It returns null when the file is
        /// missing or fails to load.
        /// </summary>
        protected XElement LoadXML(string path, string key)
        {
            XElement xdoc = null;
            try
            {
                var strFile = _path.Combine(path, _string.Replace(key, ':', '!'));
                if (_fileMan.Exists(strFile))
                    xdoc = _xElement.Load(strFile);
            }
            catch (Exception ex)
            {
                _log.E(ex);
            }
            return xdoc;
        }

        /// <summary>
        /// The path argument is not read. The queue path is used first, then the snapshot copy. The
        /// key is appended to the queue path with no separator and without the colon mapping that
        /// LoadString applies.
        /// </summary>
        protected XElement LoadPreset(string path, string key)
        {
            XElement xdoc = null;
            try
            {
                var strFile = _queue.GetQPBPath(this.QueueName) + key;
                if (!_fileMan.Exists(strFile))
                {
                    //Check QPB Temp(%appdata%/microsoft/printing/printmanagedir/queuename) if the file is not exists then check installed location
                    strFile = _path.Combine(_AppPath, "Snapshot\\QPB\\" + key);
                }
                if (_fileMan.Exists(strFile))
                    xdoc = _xElement.Load(strFile);
            }
            catch (Exception ex)
            {
                _log.E(ex);
            }
            return xdoc;
        }

        /// <summary>
        /// Reads only from the queue folder and has no snapshot fallback. It returns null when the
        /// file is absent.
        /// </summary>
        XElement IQueuePropertyBag.GetCustomXML(string propertyName)
        {
            XElement xdoc = null;
            try
            {
                var strFile = _queue.GetQPBPath(this.QueueName) + propertyName;
                if (_fileMan.Exists(strFile))
                    xdoc = _xElement.Load(strFile);
            }
            catch (Exception ex)
            {
                _log.E(ex);
            }
            return xdoc;
        }
        /// <summary>
        /// Removes the preset named by PresetpropertyName from the queue's Presets index.
        /// </summary>
        void IQueuePropertyBag.SetXMLToByteArray(string PresetpropertyName, XElement value)
        {
            DeletePresetData(PresetpropertyName, value.ToString());
        }
        /// <summary>
        /// Writes only when the snapshot Presets file exists. Presets must have been assigned
        /// first, since PresetsKeys becomes the rewritten index file.
        /// </summary>
        private void setPresetXML(string propertyName, XElement value)
        {
            try
            {
                string snapShot = _path.Combine(_QPBFolder , QueuePBKeys.Presets);
                if (_fileMan.Exists(snapShot))
                {
                    CreatePresetFile(propertyName, ReplaceInvalidNameSpace(value.ToString()));
                    CreatePresetFile(QueuePBKeys.Presets, PresetsKeys.ToString());
                }
            }
            catch (Exception ex)
            {
                _log.E(ex);
            }
        }

        /// <summary>
        /// Rewrites one fixed namespace URI whose driver-name segment contains spaces into the same
        /// URI without them. All other text is unchanged, and on error the input is returned as
        /// given.
        /// </summary>
        private string ReplaceInvalidNameSpace(string strData)
        {
            var strTemp = strData;
            try
            {
                if (_string.Contains(strData, "http://schemas.microsoft.com/windows/printing/oemdriverpt/Microsoft_IPP Class Driver/10.0.22621.674/", StringComparison.CurrentCulture))
                    strTemp = _string.Replace(strData, "http://schemas.microsoft.com/windows/printing/oemdriverpt/Microsoft_IPP Class Driver/10.0.22621.674/", "http://schemas.microsoft.com/windows/printing/oemdriverpt/Microsoft_IPPClassDriver/10.0.22621.674/", StringComparison.CurrentCulture);
            }
            catch (Exception ex)
            {
                _log.E(ex);
            }
            return strTemp;
        }

        /// <summary>
        /// Creates the queue folder when needed and deletes any existing file. Without the delete,
        /// the append-mode writer would add to old content instead of replacing it.
        /// </summary>
        private void CreatePresetFile(string fileName, string data)
        {
            try
            {
                var strPath = string.Empty;
                strPath = _queue.GetQPBPath(this.QueueName);
                var filePath = _path.Combine(strPath, fileName);
                if (!_directory.Exists(strPath))
                    _directory.CreateDirectory(strPath);

                if (_fileMan.Exists(filePath))
                    _fileMan.Delete(filePath);

                using (StreamWriter objStreamWriter = new StreamWriter(filePath, true, _encoding.UTF8))
                {
                    objStreamWriter.Write(data);
                }
            }
            catch (Exception ex)
            {
                _log.E(ex);
            }
        }

        /// <summary>
        /// Finds the Preset whose name attribute is the key with a leading underscore, so "Draft"
        /// matches "_Draft". Its Key attribute names the preset file, which is deleted before the
        /// node is removed and the index is saved.
        /// </summary>
        private void DeletePresetData(string Presetkey, string data)
        {
            try
            {
                var strPath = string.Empty;
                strPath = _queue.GetQPBPath(this.QueueName);
                var filePath = _path.Combine(strPath, QueuePBKeys.Presets);
                if (_fileMan.Exists(filePath))
                {
                    XmlDocument xmlFile = new XmlDocument();
                    xmlFile.Load(filePath);
                    var node = xmlFile.SelectSingleNode("/Presets/Preset[@name='_" + Presetkey + "']");
                    if (node != null)
                    {
                        string keyVal = node.Attributes["Key"].FirstChild.InnerText;
                        //remove the file in this path
                        var deleteFile = _path.Combine(strPath, keyVal);
                        if (_fileMan.Exists(deleteFile))
                            _fileMan.Delete(deleteFile);

                        node.ParentNode.RemoveChild(node);
                        xmlFile.Save(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.E(ex);
            }
        }

        /// <summary>
        /// Delegates to setPresetXML, so nothing is written unless the snapshot Presets file
        /// exists.
        /// </summary>
        void IQueuePropertyBag.SetCustomXML(string propertyName, XElement value)
        {
            setPresetXML(propertyName, value);
        }

        /// <summary>
        /// Always null. Assignments are discarded.
        /// </summary>
        public XElement CapabilityXML
        {
            get => null;
            set { }
        }
    }

}
