/*
 * Splits a device property bag XML into one document per PDL, rewrites its keyword names into
 * print schema names using a map file read from the package folder, and caches the results on disk
 * by creation date and model. Documents exist only after Initialize, which parses the bag and the
 * map and then either converts and saves, or reloads the files an earlier run saved for the same
 * date and model. Conversion clones the bag per PDL, renames features, options, properties and
 * messages through the injected map handler, and turns preset keys into psf job-ticket elements.
 * GetDPB and GetDPBs then serve the documents from the shared per-PDL dictionary.
 */
namespace PelbeVex
{
    using RalbeTia;
    using PelbeVex.Interfaces;
    using PelbeVex.Wrappers.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    


    /// <summary>
    /// This class converters the devicePropertiesBag of Printer schema to PDL specific data structure of UI
    /// </summary>
    public class DevicePropertyBagConverter : IDevicePropertyBagConverter
    {
        private IFileSystemManager _fileMan;
        private IPathWrapper _path;
        private IDirectoryWrapper _directory;
        private IStringWrapper _string;
        private readonly IDevicePropertyBagMapHandler _dpbMapHandler;
        private IXmlManager _xmlManager;
        /// <summary>
        /// Parsed bag from the last Initialize that received non-empty data; every per-PDL document
        /// is a deep clone of it.
        /// </summary>
        private XmlDocument devPropBagXml;
        /// <summary>
        /// Root element of the parsed map file, handed to the map handler so it can build its
        /// keyword tables; it stays null when the file text is empty or is not XML.
        /// </summary>
        private XmlElement devPropMap;
        private IPSALogger _log;
        /// <summary>
        /// Per-PDL documents keyed by the name attribute of each PDLs/Key element, or by SinglePDL
        /// when the bag has none; ConvertDPB or LoadSavedDPBs fills it, nothing clears it, and
        /// Dictionary.Add throws on a key already present.
        /// </summary>
        private Dictionary<string, XmlDocument> _PdlsDPBMap = new Dictionary<string, XmlDocument>();
        /// <summary>
        /// Key under which a bag without PDLs/Key entries is stored, and the fallback GetDPB uses
        /// for any PDL name it does not hold.
        /// </summary>
        private readonly string SinglePDL = "SinglePDL";
        private const string canDoCopiesFeatureName = "CanDoCopies";
        private const string canDoCollateFeatureName = "CanDoCollate";
        /// <summary>
        /// Cache root for converted documents: each bag creation date gets a subfolder, and each
        /// model and PDL pair gets one file in it.
        /// </summary>
        private string DbpsPath;
        private string _dpbMapDataPath;
        private bool _canPrinterDoCopies;
        private bool _canPrinterDoCollate;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="path"></param>
        /// <param name="package"></param>
        /// <param name="fileman"></param>
        /// <param name="directory"></param>
        /// <param name="stringw"></param>
        /// <param name="devicePropertyBagMapHandler"></param>
        /// <param name="xmlManager"></param>
        public DevicePropertyBagConverter(IPSALogger logger, IPathWrapper path, IPackageWrapper package, IFileSystemManager fileman, IDirectoryWrapper directory, IStringWrapper stringw, IDevicePropertyBagMapHandler devicePropertyBagMapHandler, IXmlManager xmlManager)
        {
            _log = logger;
            _fileMan = fileman;
            _path = path;
            _directory = directory;
            _string = stringw;
            _dpbMapHandler = devicePropertyBagMapHandler;
            _xmlManager = xmlManager;
            DbpsPath = _path.Combine(_log.TempDirectory, "LFPDPBs");
            _dpbMapDataPath = _path.Combine(package.GetCurrentInstalledLocationPath(), @"IXVEVO.PSA.PELMELIAPrintLib", @"SupportedFiles\DPBMap.xml");
        }

        /// <summary>
        /// Namespace for xml manager
        /// </summary>
        public XmlNamespaceManager NamespaceManager { get; set; }

        /// <summary>
        /// DPB Created date
        /// </summary>
        public string CreationDate { get; set; }

        /// <summary>
        /// DPB modal name
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// Get DPB for pdl
        /// </summary>
        /// <param name="pdl"></param>
        /// <returns></returns>
        public XmlDocument GetDPB(string pdl)
        {
            // Lookup order is exact PDL name, then the SinglePDL entry, then an empty document.
            // Example: with keys "P1" and "P2" held, GetDPB("P3") logs an error and returns a new
            // XmlDocument with no root, while a bag stored under SinglePDL answers every name.
            if (_PdlsDPBMap.ContainsKey(pdl))
            {
                return _PdlsDPBMap[pdl];
            }

            if (_PdlsDPBMap.ContainsKey(SinglePDL))
            {
                return _PdlsDPBMap[SinglePDL];
            }

            _log.E("No property bag for this PDL and not a single PDL one");
            return new XmlDocument();
        }

        /// <summary>
        /// Get
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, XmlDocument> GetDPBs()
        {
            // Returns the field itself, not a copy, so callers share and can modify the same
            // dictionary this class fills.
            return this._PdlsDPBMap;
        }

        /// <summary>
        /// Parses device property bag data and store as dictionary with pdl + xml
        /// </summary>
        /// <param name="devPropBagData"></param>
        /// <param name="canPrinterDoCopies"></param>
        /// <param name="canPrinterDoCollate"></param>
        public void Initialize(string devPropBagData, bool canPrinterDoCopies, bool canPrinterDoCollate)
        {
            // Only CheckCopiesCollateConsistencyForDune reads these flags, and it runs only on the
            // convert path, so a cached reload ignores them.
            _canPrinterDoCopies = canPrinterDoCopies;
            _canPrinterDoCollate = canPrinterDoCollate;
            // The map file is read on every call before any parsing, even when the bag text is
            // empty.
            var dpbMap = _fileMan.ReadAllText(_dpbMapDataPath);
            if (!_string.IsNullOrEmpty(devPropBagData))
            {
                try
                {
                    devPropBagXml = new XmlDocument();
                    // On malformed text LoadXml throws XmlException, caught below; devPropBagXml
                    // is then a document with no root, so the null check further down ends the
                    // method.
                    devPropBagXml.LoadXml(devPropBagData);
                    // Built on the bag's name table; the map handler later adds the map's
                    // namespace prefixes to this manager.
                    NamespaceManager = new XmlNamespaceManager(devPropBagXml.NameTable);
                }
                catch (XmlException e)
                {
                    _log.E("[error] DevicePropertyBagConverter Failed to initialize devicePropertyBag xml - " + e.Message);
                }
            }

            if (!_string.IsNullOrEmpty(dpbMap))
            {
                try
                {
                    var doc = new XmlDocument();
                    doc.LoadXml(dpbMap);
                    devPropMap = doc.DocumentElement;
                }
                catch (XmlException e)
                {
                    _log.E("[error] DevicePropertyBagConverter Failed to initialize devicePropertyBagtoPC Map xml - " + e.Message);
                }
            }

            // If the bag was empty or failed to parse, nothing is read and the map stays empty.
            // Both the Version/CreatedDate and ModelInfo/MDL nodes must exist.
            if (devPropBagXml?.DocumentElement == null)
            {
                return;
            }

            // The creation date becomes a folder name in the cache path, and ModelName the prefix
            // of each cache file name.
            CreationDate = devPropBagXml.DocumentElement.SelectSingleNode("Version/CreatedDate").InnerText;
            // Spaces are removed before trimming, e.g. " Abc 12 " becomes "Abc12", so cache file
            // names carry no spaces.
            ModelName = devPropBagXml.DocumentElement.SelectSingleNode("ModelInfo/MDL").InnerText.Replace(" ", "").Trim();

            // If either value is empty, nothing is converted or loaded and the dictionary keeps
            // whatever it already held.
            if (!_string.IsNullOrEmpty(CreationDate) && !_string.IsNullOrEmpty(ModelName))
            {
                // On a cache miss the order is convert, override copies/collate, then save, so the
                // saved files already hold the renamed names and overrides and a later reload
                // needs no conversion.
                if (!AlreadySaved())
                {
                    ConvertDPB();
                    CheckCopiesCollateConsistencyForDune();
                    SaveDPBs();
                }
                else
                {
                    LoadSavedDPBs();
                }
            }
        }

        private void LoadSavedDPBs()
        {
            // Only the current creation date's folder is scanned; a file named "Abc12_P1" gives
            // key "P1" when ModelName is "Abc12", and files of other models are skipped.
            string[] files = _directory.GetFiles(_path.Combine(this.DbpsPath, this.CreationDate));
            foreach (var file in files)
            {
                var splits = _path.GetFileName(file).Split('_');
                if (splits[0].Equals(ModelName))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(_fileMan.ReadAllText(file));
                    _PdlsDPBMap.Add(splits[1], doc);
                }
            }
             // ConvertDPB does not run on this path, so the handler's keyword tables are loaded
             // here instead.
             _dpbMapHandler.InitializeDevicePropertyBagMap(devPropMap, NamespaceManager);
        }

        private bool AlreadySaved()
        {
            string filePath = _path.Combine(DbpsPath, CreationDate);
            // A hit needs the date folder and at least one file whose name splits on '_' into
            // exactly two parts, the first equal to ModelName; a name with extra underscores never
            // counts.
            return _directory.Exists(filePath) && _directory.GetFiles(_path.Combine(DbpsPath, CreationDate)).Any(s =>
            {
                var splits = _path.GetFileName(s).Split('_');
                if (splits.Length != 2)
                {
                    return false;
                }
                return splits[0].Equals(ModelName);
            });
        }

        private void SaveDPBs()
        {
            if (!_directory.Exists(DbpsPath))
            {
                _directory.CreateDirectory(DbpsPath);
            }
            string devicePath = System.IO.Path.Combine(DbpsPath, this.CreationDate);
            _directory.CreateDirectory(devicePath);
            foreach (var kvp in _PdlsDPBMap)
            {
                // Each document's OuterXml goes to DbpsPath/CreationDate/ModelName_Key, the name
                // form AlreadySaved and LoadSavedDPBs split back apart.
                _fileMan.WriteAllText(_path.Combine(devicePath, _string.Join("_", new[] { ModelName, kvp.Key })), kvp.Value.OuterXml);
            }
        }

        /// <summary>
        /// This is a temporary solution to impact the copies and collate change on Dune.
        /// This will be moved after the changes for TS generation ToUIData will be moved to its own DLL.
        /// DPB IsCopiesInProgress overrides IPP value and Impacts copiesComboBox to show copies in progress on Dune printers.
        /// IPP-Dune uses a 93P firmware that has older Direct print stack integration and does not support informing status to Queue Manager.
        /// </summary>
        private void CheckCopiesCollateConsistencyForDune()
        {
            // The platform is read only from the first document in the dictionary, matching the
            // Feature by its name attribute as ConvertDPB left it; a missing node gives a null
            // platform and no overrides.
            var platformValue = (_PdlsDPBMap.Values.FirstOrDefault()
            ?.DocumentElement?.SelectSingleNode("FeaturesDefinition/Feature[@name='Platform']")) as XmlElement;
            var platform = platformValue?.GetAttribute("value");
            // The comparison ignores case; on a match every PDL document gets both features
            // checked, not just the first.
            if (_string.Equals(platform, "Dune", System.StringComparison.OrdinalIgnoreCase))
            {
                foreach(var pdlXml in _PdlsDPBMap.Values)
                {
                    CheckFeatureConsistency(pdlXml, DevicePropertyBagConverter.canDoCopiesFeatureName, this._canPrinterDoCopies);
                    CheckFeatureConsistency(pdlXml, DevicePropertyBagConverter.canDoCollateFeatureName, this._canPrinterDoCollate);
                }
            }
        }

        private void CheckFeatureConsistency(XmlDocument pdlXml, string featureName, bool ippValue)
        {
            // The feature name is spliced into an XPath string literal, so it must not contain a
            // single quote.
            var featureValue = (pdlXml.DocumentElement?.SelectSingleNode($"FeaturesDefinition/Feature[@name='{featureName}']")) as XmlElement;
            if (featureValue == null)
            {
                _log.I($"[info] DevicePropertyBagConverter {featureName} feature not found in DPB");
                return;
            }

            var dpbValue = featureValue.GetAttribute("value");
            // bool.TryParse ignores case and yields false on text it cannot parse. Example: DPB
            // "TRUE" with IPP true is left alone; DPB "yes" parses to false, so with IPP true a
            // warning is logged and value becomes "True", the bool.ToString form.
            bool.TryParse(dpbValue, out var parsedDpbValue);
            if (parsedDpbValue != ippValue)
            {
                this._log.W($"[warning] DevicePropertyBagConverter {featureName} mismatch. DPB value: {dpbValue} IPP value: {ippValue}");
                featureValue.SetAttribute("value", ippValue.ToString());
            }
        }

        private void ConvertDPB()
        {
            _log.I(" DevicePropertyBagConverter - ToUIData started.. ");

            // To ensure existing devicePropertyBag XML have proper xmlns namespace
            if (devPropBagXml?.DocumentElement != null)
            {
                // The handler tables must be loaded before ReplaceXmlNames runs below, since every
                // rename is a lookup in them.
                _dpbMapHandler.InitializeDevicePropertyBagMap(devPropMap, NamespaceManager);
                XmlNodeList pdls = devPropBagXml.DocumentElement.SelectNodes("PDLs/Key");
                XmlDeclaration xmldecl;
                if (pdls.Count > 0)
                {
                    // If dpb has PDLs for multiple PDLs
                    // Here the DevicePropertyBag has entry for multiple PDLs
                    // Individual pdl xml is created per pdl and all the common nodes are likely removed
                    // for this an individual node is created and then PDLs node is removed.
                    // Only pdl specific xml will be sent back as property bag as device property bag.
                    foreach (XmlElement pdl in pdls)
                    {
                        var pdlName = pdl.GetAttribute("name");
                        // Each PDL starts from a deep clone of the whole bag, so the common nodes
                        // appear in every document as separate objects.
                        XmlDocument pdlDoc = (XmlDocument)devPropBagXml.CloneNode(true);
                        var pdlElement = pdlDoc.DocumentElement;
                        foreach (XmlNode p in pdl)
                        {
                            // Children of the Key are deep-imported into pdlDoc and appended after
                            // the root's existing children; a child named like a common node sits
                            // beside it, and later XPath selections match both.
                            var ipn = pdlDoc.ImportNode(p, true);
                            pdlElement.AppendChild(ipn);
                        }

                        // Removes the first PDLs element, which holds every Key, so no document
                        // keeps the other PDLs' sections.
                        pdlElement.RemoveChild(pdlElement.SelectSingleNode("PDLs"));
                        // A declaration is added only when the bag had none; the single-PDL branch
                        // below adds none.
                        xmldecl = pdlDoc.ChildNodes.OfType<XmlDeclaration>().FirstOrDefault();
                        if (xmldecl == null)
                        {
                            xmldecl = pdlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                            pdlDoc.InsertBefore(xmldecl, pdlDoc.FirstChild);
                        }

                        // A repeated Key name makes Dictionary.Add throw ArgumentException and
                        // stops the conversion.
                        _PdlsDPBMap.Add(pdlName, pdlDoc);
                    }
                }
                else
                {
                    // Here the DevicePropertyBag has entry without option to PDLs. It is one PDL .
                    // So the copy of DevicePropertyBag is stored with SinglePDL  key
                    _PdlsDPBMap.Add(SinglePDL, (XmlDocument)devPropBagXml.CloneNode(true));
                }

                // Renaming runs once per document after all of them exist; the clones are
                // independent, so each is rewritten on its own.
                foreach (XmlDocument doc in _PdlsDPBMap.Values)
                {
                    ReplaceXmlNames(doc);
                }
            }
        }

        private void ReplaceXmlNames(XmlDocument pdlXml)
        {
            // Include namespaces mentioned in devPropMap
            foreach (var namespaceKVP in _dpbMapHandler.Namespaces)
            {
                // Declares on the root each prefix the handler added while loading the map,
                // including xsd when the manager lacked it, so the prefix:Name values and the
                // xsd:string type written below are bound.
                pdlXml.DocumentElement.SetAttribute("xmlns:" + namespaceKVP.Key, namespaceKVP.Value);
            }

            // Preset Definitions
            // Only messages in display name is supported. {feature:option} is not supported. Is such require then it needs new feature in QueueManager
            foreach (XmlElement presetV in pdlXml.DocumentElement.SelectNodes("PresetDefinitions/Presets/Preset"))
            {
                var displayName = presetV.GetAttribute("displayname");
                if (!_string.IsNullOrEmpty(displayName))
                {
                    // The Messages table compares names exactly, unlike the feature, option and
                    // property tables, which the handler builds with OrdinalIgnoreCase.
                    _dpbMapHandler.TryGetValue(DpbMapNodeType.Messages, displayName, out var value);

                    // Ignore if no mapping available. This will be common because only few display names are in message and need mapping..
                    if (!_string.IsNullOrEmpty(value))
                    {
                        presetV.SetAttribute("displayname", value);
                    }
                }
            }

            // PresetDefinition
            // QueueManager expects one option. If more than one option is given then it has some complex logic for priority
            // so need of change in QueueManager.
            ReplaceAttribute(NodeType.Feature, pdlXml.DocumentElement, "PresetDefinitions/Key/Feature", "name");
            ReplaceAttribute(NodeType.Option, pdlXml.DocumentElement, "PresetDefinitions/Key/Feature/Option", "name");

            // NonIPPFeatures
            // NonIPPFeaturesDef has both feature and option mixed. Value can consider as options.
            // QueueManager needs change NonIPPFeaturesDef/Feature/Options array of options, instead of value attribute
            ReplaceAttribute(NodeType.Feature, pdlXml.DocumentElement, "NonIPPFeatures/Feature", "name");
            // The same NonIPPFeatures/Feature element has its name mapped as a feature and its
            // value attribute as an option.
            ReplaceAttribute(NodeType.Option, pdlXml.DocumentElement, "NonIPPFeatures/Feature", "value");
            ReplaceAttribute(NodeType.Option, pdlXml.DocumentElement, "NonIPPFeatures/Feature/Options", "name");

            // FeaturesDefinition - Many customizations needed as we need to check the MachineLogic parser for lot of elements.
            // Feature/Enabled is ignored
            // Option/Condition can't be ignored as QueueManager does not have support for it
            // Option/Property/Value is ignored as per discussion with IOS team.
            ReplaceAttribute(NodeType.Feature, pdlXml.DocumentElement, "FeaturesDefinition/Feature", "name");
            ReplaceAttribute(NodeType.Option, pdlXml.DocumentElement, "FeaturesDefinition/Feature/Option", "name");
            ReplaceAttribute(NodeType.Property, pdlXml.DocumentElement, "FeaturesDefinition/Feature/Option/Property", "name");
            // Only Value text whose xsi:type ends in ":QName" is renamed, through the Option
            // table.
            replaceQNameValue(NodeType.Option, pdlXml.DocumentElement, "FeaturesDefinition/Feature/Option/Property/Value");

            // ConstraintsDefinition & Relations Definition are same. Can be handled int he same way.
            foreach (XmlElement constraintDef in pdlXml.DocumentElement.SelectNodes("ConstraintsDefinition/Constraints/Constraint"))
            {
                // The Feature table also holds the ParameterDef keywords the handler merges into
                // it, so both kinds of name resolve here.
                var constraintNodeName = constraintDef.GetAttribute("Feature");
                if (!_string.IsNullOrEmpty(constraintNodeName))
                {
                    _dpbMapHandler.TryGetValue(DpbMapNodeType.Feature, constraintNodeName, out var value);

                    if (!_string.IsNullOrEmpty(value))
                    {
                        constraintDef.SetAttribute("Feature", value);
                    }

                    foreach (XmlElement conditionDef in constraintDef.SelectNodes("Conditions/Condition/Operation/Operand"))
                    {
                        var conditionNodeName = conditionDef.GetAttribute("Feature");
                        if (!_string.IsNullOrEmpty(conditionNodeName))
                        {
                            _dpbMapHandler.TryGetValue(DpbMapNodeType.Feature, conditionNodeName, out var featureValue);

                            if (!_string.IsNullOrEmpty(featureValue))
                            {
                                conditionDef.SetAttribute("Feature", featureValue);
                            }

                            var conditionOption = conditionDef.GetAttribute("Option");
                            if (!_string.IsNullOrEmpty(conditionOption))
                            {
                                // An option that starts or ends with "$" is not looked up; only
                                // its Property children, found by element name or Type attribute,
                                // get their name mapped. Example: "$x" and "x$" take that branch,
                                // while "a$b" is looked up.
                                if (!conditionOption.StartsWith("$") && !conditionOption.EndsWith("$"))
                                {
                                    // QueueManager does not support $filtered_count$ as option. So $filtered_* check is not needed here
                                    _dpbMapHandler.TryGetValue(DpbMapNodeType.Option, conditionOption, out var optionValue);
                                    if (!_string.IsNullOrEmpty(optionValue))
                                    {
                                        conditionDef.SetAttribute("Option", optionValue);
                                    }
                                }
                                else
                                {
                                    foreach (XmlElement childNode in conditionDef.ChildNodes)
                                    {
                                        var childNodeType = childNode.GetAttribute("Type");
                                        if (childNode.Name == "Property" || childNodeType == "Property")
                                        {
                                            var nodeName = childNode.GetAttribute("name");
                                            if (!_string.IsNullOrEmpty(nodeName))
                                            {
                                                _dpbMapHandler.TryGetValue(DpbMapNodeType.Property, nodeName, out var propValue);

                                                if (!_string.IsNullOrEmpty(propValue))
                                                {
                                                    childNode.SetAttribute("name", propValue);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An operand without a Feature attribute is treated as a parameter
                            // reference and mapped through the Feature table.
                            var featureOption = conditionDef.GetAttribute("ParameterDef");
                            if (!_string.IsNullOrEmpty(featureOption))
                            {
                                _dpbMapHandler.TryGetValue(DpbMapNodeType.Feature, featureOption, out var featurePTName);
                                if (!_string.IsNullOrEmpty(featurePTName))
                                {
                                    conditionDef.SetAttribute("ParameterDef", featurePTName);
                                }
                            }
                        }
                    }

                    foreach (XmlElement settersDef in constraintDef.SelectNodes("Conditions/Condition/Setters/Setter"))
                    {
                        // Need to make sure both Option is being used
                        ReplaceAttribute(NodeType.Option, settersDef, "Option", "name");

                        var setterType = settersDef.GetAttribute("Type");
                        if (!_string.IsNullOrEmpty(setterType))
                        {
                            if (setterType == "Option")
                            {
                                var val = settersDef.GetAttribute("Value");
                                // An empty Value or one starting with "$" falls to the child loop,
                                // which looks up Type="Property" children in the Feature table and
                                // maps the Property names under Where children as properties.
                                if (!_string.IsNullOrEmpty(val) && !val.StartsWith("$"))
                                {
                                    // QueueManager does not support $filtered_count$ as option. So $filtered_* check is not needed here
                                    _dpbMapHandler.TryGetValue(DpbMapNodeType.Option, val, out var setterValue);
                                    if (!_string.IsNullOrEmpty(setterValue))
                                    {
                                        settersDef.SetAttribute("Value", setterValue);
                                    }
                                }
                                else
                                {
                                    foreach (XmlElement childNode in settersDef.ChildNodes)
                                    {
                                        var childNodeType = childNode.GetAttribute("Type");
                                        if (!_string.IsNullOrEmpty(childNodeType) && childNodeType == "Property")
                                        {
                                            var nodeName = childNode.GetAttribute("name");
                                            if (!_string.IsNullOrEmpty(nodeName))
                                            {
                                                _dpbMapHandler.TryGetValue(DpbMapNodeType.Feature, nodeName, out var propValue);

                                                if (!_string.IsNullOrEmpty(propValue))
                                                {
                                                    childNode.SetAttribute("name", propValue);
                                                }
                                            }
                                        }
                                        else if (childNode.Name == "Where")
                                        {
                                            ReplaceAttribute(NodeType.Property, childNode, "Property", "name");
                                        }
                                    }
                                }
                            }
                            else if (setterType == "Message")
                            {
                                var val = settersDef.GetAttribute("Value");
                                if (!_string.IsNullOrEmpty(val))
                                {
                                    // Message setters map Value through the Messages table; an
                                    // unmapped value stays as it is, with no warning.
                                    _dpbMapHandler.TryGetValue(DpbMapNodeType.Messages, val, out var setterValue);
                                    if (!_string.IsNullOrEmpty(setterValue))
                                    {
                                        settersDef.SetAttribute("Value", setterValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Create Jobticket on PresetDefinitions
            foreach (XmlElement presetD in pdlXml.DocumentElement.SelectNodes("PresetDefinitions/Key/Feature", NamespaceManager))
            {
                // Runs last, after the preset Feature and Option names were mapped above, so the
                // psf elements carry mapped names. Each preset Feature is replaced by a new
                // psf:Feature holding only its name and at most its first Option child; other
                // children and attributes are dropped.
                XmlElement compatibleFeature = pdlXml.CreateElement("psf:Feature", "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework");
                compatibleFeature.SetAttribute("name", presetD.GetAttribute("name"));
                var compatibleOption = presetD.SelectSingleNode("Option") as XmlElement;
                if (null != compatibleOption)
                {
                    XmlElement jobTicketOption = pdlXml.CreateElement("psf:Option", "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework");
                    jobTicketOption.SetAttribute("name", compatibleOption.GetAttribute("name"));
                    compatibleFeature.AppendChild(jobTicketOption);
                }

                presetD.ParentNode.ReplaceChild(compatibleFeature, presetD);
            }
        }

        /// <summary>
        /// Selects nodePath under parentElement, looks each non-empty attribute up in the table
        /// picked by nodetype, and writes the mapped value back; an unmapped value stays and logs a
        /// warning, and if the handler tables were never loaded each lookup also logs an error.
        /// </summary>
        private void ReplaceAttribute(NodeType nodetype, XmlElement parentElement, string nodePath, string attributeName = "name")
        {
            var nodes = parentElement.SelectNodes(nodePath);
            foreach (XmlElement node in nodes)
            {
                var originalValue = node.GetAttribute(attributeName);
                if (!_string.IsNullOrEmpty(originalValue))
                {
                    var mappedValue = "";
                    if (nodetype == NodeType.Feature)
                    {
                        _dpbMapHandler.TryGetValue(DpbMapNodeType.Feature, originalValue, out mappedValue);
                    }
                    else if (nodetype == NodeType.Option)
                    {
                        _dpbMapHandler.TryGetValue(DpbMapNodeType.Option, originalValue, out mappedValue);
                    }
                    else if (nodetype == NodeType.Property)
                    {
                        _dpbMapHandler.TryGetValue(DpbMapNodeType.Property, originalValue, out mappedValue);
                    }

                    if (!_string.IsNullOrEmpty(mappedValue))
                    {
                        node.SetAttribute(attributeName, mappedValue);
                    }
                    else
                    {
                        _log.W("[warning] DevicePropertyBagConverter Failed to map {0} value: {1}", nodetype, originalValue);
                    }
                }
            }
        }

        private void replaceQNameValue(NodeType nodetype, XmlElement parentElement, string nodePath)
        {
            var nodes = parentElement.SelectNodes(nodePath);
            foreach (XmlElement node in nodes)
            {
                var nodeText = node.InnerText;
                // xsi:type is read by namespace URI, so any prefix bound to the schema-instance
                // namespace works; the check only needs the value to end in ":QName".
                var xsInstance = node.GetAttribute("type", "http://www.w3.org/2001/XMLSchema-instance");
                if (!_string.IsNullOrEmpty(nodeText) && !_string.IsNullOrEmpty(xsInstance) && xsInstance.EndsWith(":QName"))
                {
                    var mappedValue = "";
                    if (nodetype == NodeType.Feature)
                    {
                        _dpbMapHandler.TryGetValue(DpbMapNodeType.Feature, nodeText, out mappedValue);
                    }
                    else if (nodetype == NodeType.Option)
                    {
                        _dpbMapHandler.TryGetValue(DpbMapNodeType.Option, nodeText, out mappedValue);
                    }
                    else if (nodetype == NodeType.Property)
                    {
                        _dpbMapHandler.TryGetValue(DpbMapNodeType.Property, nodeText, out mappedValue);
                    }

                    if (!_string.IsNullOrEmpty(mappedValue))
                    {
                        node.InnerText = mappedValue;
                        // After mapping, xsi:type becomes xsd:string, its xsd prefix declared on
                        // the root by ReplaceXmlNames; an unmapped value keeps its QName type
                        // without a warning.
                        node.SetAttribute("type", "http://www.w3.org/2001/XMLSchema-instance", "xsd:string");
                    }
                }
            }
        }

        /// <summary>
        /// Picks the handler table that ReplaceAttribute and replaceQNameValue search; it has no
        /// Messages member, so messages are mapped by direct handler calls.
        /// </summary>
        private enum NodeType
        {
            Feature,
            Option,
            Property,
        }
    }
}
