/*
 * Turns a print capability XML element into lookup tables of models keyed by XName. The
 * constructor stores the element and logger, creates the dictionaries and runs Parse. Parse first
 * records the namespaces in scope on the root into the static PCNameSpaces map. It then walks the
 * root's direct children, building a FeatureModel, ParameterDefModel or PropertyModel for each and
 * keeping the first model seen per name. GetFeature then searches the filled tables; nested
 * features and options are built inside FeatureModel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using IXVEVO.PSA.PrintSchema.Enums;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Utils;
using RalbeTia;
using IXVEVO.PSA.PrintSchema.Namespaces;
 

namespace IXVEVO.PSA.PrintSchema {
    /// <summary>
    /// This class parses the print capability (devCap.xml) into print schema models.
    /// </summary>
    /// 
    public class CapabilityModel : ICapabilityModel 
    {
        #region PrivateFields

        /// <summary>
        /// The print capability file in XElement type
        /// </summary>
        private readonly XElement _CapabilityXML;

        private readonly XNameDictionary<IFeatureModel> _FeatureModels;
        private readonly XNameDictionary<IOptionModel> _OptionModels;
        private readonly XNameDictionary<IParameterDefModel> _ParameterDefModels;
        private readonly XNameDictionary<IPrintPropertiesModel> _PropertyModels;

        private IPSALogger _log;
        /// <summary>
        /// Static, so every instance shares it: each CapabilityModel that is constructed overwrites
        /// it with the prefix-to-URI map of its own document.
        /// </summary>
        public static IDictionary<string, string> PCNameSpaces;
        #endregion

        public CapabilityModel(IPSALogger log, XElement originXml) {
            _CapabilityXML = originXml;
            _FeatureModels = new XNameDictionary<IFeatureModel>();
            _PropertyModels = new XNameDictionary<IPrintPropertiesModel>();

            _OptionModels = new XNameDictionary<IOptionModel>();
            _ParameterDefModels = new XNameDictionary<IParameterDefModel>();

            // The logger must be assigned before Parse runs, because Parse logs from its first
            // line and passes _log into every child model it builds.
            _log = log;
            Parse();
        }

        #region Properties

        /// <summary>
        /// Return in XElement format
        /// </summary>
        public XElement CapabilityXML {
            get {
                return _CapabilityXML;
            }
        }

        public XNameDictionary<IFeatureModel> FeatureModels {
            get {
                return _FeatureModels;
            }
        }

        public XNameDictionary<IOptionModel> OptionModels {
            get {
                return _OptionModels;
            }
        }

        public XNameDictionary<IParameterDefModel> ParameterDefModels {
            get {
                return _ParameterDefModels;
            }
        }
        
        public XNameDictionary<IPrintPropertiesModel> PropertyModels {
            get {
                return _PropertyModels;
            }
       }

        #endregion


        /// <summary>
        /// Searches features first, then parameter definitions, then properties, so a name present
        /// in more than one table resolves to the feature. Options are not searched. A miss is
        /// logged as an error and returns null, which callers must handle.
        /// </summary>
        public IModelBase GetFeature(XName name) {
            if (FeatureModels.ContainsKey(name)) {
                return FeatureModels[name];
            } else if (ParameterDefModels.ContainsKey(name)) {
                return ParameterDefModels[name];
            } else if (PropertyModels.ContainsKey(name)) {
                return PropertyModels[name];
            }
            _log.E("GetFeature() - Can not find {0}", name);
            return null;
        }

        /// <summary>
        /// Preprocess the print capability file.
        /// </summary>
        private void Parse() 
        {
            Stopwatch stopWatch = Stopwatch.StartNew();
            _log.I("Printer Capability Parsing Started ");
            //Need to get namespaces from document.
            XDocument doc = new XDocument(_CapabilityXML);
            // The element is saved to a stream and reloaded as an XPathDocument only to read
            // namespace declarations; the XPath copy is discarded when the stream is disposed.
            using (MemoryStream mstreamXDoc = new MemoryStream())
            {
                doc.Save(mstreamXDoc);
                mstreamXDoc.Seek(0, SeekOrigin.Begin);

                
                var xpathDoc = new XPathDocument(mstreamXDoc);
                // Select one from the document to force it to process namespaces.

                var nav = xpathDoc.CreateNavigator();
                // Moves to the root element so GetNamespacesInScope reports the declarations
                // visible there; with XmlNamespaceScope.All the result also includes the reserved
                // xml prefix.
                nav.MoveToFollowing(XPathNodeType.Element);

                PCNameSpaces = nav.GetNamespacesInScope(XmlNamespaceScope.All);
            }

            // Only direct children of the root are visited here; deeper elements are parsed by the
            // child models' own constructors.
            foreach (XElement node in _CapabilityXML.Elements()) {
                // Enum.Parse throws ArgumentException when a child's local name is not a
                // PrintSchemaElementType member, which aborts the constructor; the element's
                // namespace plays no part in the match.
                PrintSchemaElementType elementType = (PrintSchemaElementType)Enum.Parse(typeof(PrintSchemaElementType), node.Name.LocalName);
                switch (elementType) {
                    case PrintSchemaElementType.Feature:
                        var featureModel = new FeatureModel(_log, node);
                        // A feature without a name is skipped without a log entry; for a repeated
                        // name the first one parsed is kept and later ones are only logged.
                        if (featureModel.Name != null) {
                            if (!_FeatureModels.ContainsKey(featureModel.Name)) {
                                _FeatureModels.Add(featureModel.Name, featureModel);
                            } else {
                                _log.W("WARNING:PrintSchemaCapability: found duplicate feature - " + featureModel.Name);
                                
                            }
                        }
                        break;
                    case PrintSchemaElementType.ParameterDef:
                        var parameterDefModel = new ParameterDefModel(_log, node);
                        if (!_ParameterDefModels.ContainsKey(parameterDefModel.Name)){
                            _ParameterDefModels.Add(parameterDefModel.Name, parameterDefModel);
                        } else {
                            _log.W("WARNING:PrintSchemaCapability: found duplicate parameterdef - " + parameterDefModel.Name);                            
                        }
                        break;
                    case PrintSchemaElementType.Property:
                        var propertyModel = new PropertyModel(node);
                        if (!_PropertyModels.ContainsKey(propertyModel.Name)){
                            _PropertyModels.Add(propertyModel.Name, propertyModel);
                        } else {
                            _log.W("WARNING:PrintSchemaCapability: found duplicate property - " + propertyModel.Name);
                        }
                        break;
                    // Reached only for local names that parse to some other enum member at this
                    // level, such as Option or Value; the element is logged and skipped.
                    default:
                        _log.E("ERROR:PrintSchemaCapability:  found unexpected element type!");
                        break;
                }
            }

            stopWatch.Stop();
            _log.I("Printer Capability Parsing Time : {0}ms ", stopWatch.ElapsedMilliseconds);
        }
	}
}
