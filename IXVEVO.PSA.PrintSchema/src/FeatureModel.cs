/*
 * Models the feature, option and paper size pieces of a print schema document. A FeatureModel
 * reads its name and walks its direct children, recursing into nested features and building
 * PropertyModel and OptionModel instances. Each OptionModel in turn reads its name, its
 * constrained attribute and its property and scored property children. All parsing happens in the
 * constructors, so a model is complete once built, and the same logger is handed down the tree.
 * PaperSizeModel does not touch XML and is filled from a comma-separated string or through its
 * setters.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Enums;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Utils;
using RalbeTia;
using IXVEVO.PSA.PrintSchema.Namespaces;


namespace IXVEVO.PSA.PrintSchema {
	/// <summary>
	/// Serves both top-level and nested features, so the parsed model tree mirrors the nesting of
	/// Feature elements in the XML.
	/// </summary>
	public class FeatureModel : PrintSchemaModel, IFeatureModel {
        private readonly XNameDictionary<IFeatureModel> _FeatureModels;
        /// <summary>
        /// A list rather than a dictionary, so options keep their document order and an option
        /// without a name can still be stored.
        /// </summary>
        private readonly List<IOptionModel> _OptionModels;

        private readonly XNameDictionary<IPrintPropertiesModel> _PropertyModels;

        private IPSALogger _log;

        public FeatureModel(IPSALogger log, XElement featurexml) {
            _OriginXmlElement = featurexml;
            _FeatureModels = new XNameDictionary<IFeatureModel>();
            _PropertyModels = new XNameDictionary<IPrintPropertiesModel>();
            _OptionModels = new List<IOptionModel>();
            _log = log;
            Parse();
        }

        #region Properties

        public XNameDictionary<IFeatureModel> Features {
            get { return _FeatureModels; }
        }

        public List<IOptionModel> Options {
            get { return _OptionModels; }
        }

        public XNameDictionary<IPrintPropertiesModel> Properties {
            get {
                return _PropertyModels;
            }
        }
        #endregion

        /// <summary>
        /// Preprocess the xml elements of featuremodel. Based on the types, the detailed information will be retrieved.
        /// </summary>
        private void Parse() {
            // The null-conditional yields null when the name attribute is absent, and that null is
            // passed on to PSNS.PrefixNameToXName.
            string featureName = _OriginXmlElement.Attribute("name")?.Value;
            _Name = PSNS.PrefixNameToXName(featureName);

            //Parses the elements for features
            foreach (XElement element in _OriginXmlElement.Elements())  
            {
                // An unknown local name throws here, which aborts this feature and every enclosing
                // model still being constructed.
                PrintSchemaElementType elementType = (PrintSchemaElementType)Enum.Parse(typeof(PrintSchemaElementType), element.Name.LocalName);
                switch (elementType) {
                    case PrintSchemaElementType.Feature:
                        var featureModel = new FeatureModel(_log, element);
                        // Both a nameless sub-feature and a repeated name fall to the else branch,
                        // so either is dropped with the duplicate warning; the first feature with
                        // a given name wins.
                        if ((featureModel.Name != null) && !_FeatureModels.ContainsKey(featureModel.Name)) {
                            _FeatureModels.Add(featureModel.Name, featureModel);
                        } else {
                            _log.W("WARNING:PrintSchemaFeatureModel: found duplicate feature - " + featureModel.Name);
                        }
                        break;
                    case PrintSchemaElementType.Property:
                        var propertyModel = new PropertyModel(element);
                        if (!_PropertyModels.ContainsKey(propertyModel.Name))
                        {
                            _PropertyModels.Add(propertyModel.Name, propertyModel);
                        } else {
                            _log.W("WARNING:PrintSchemaFeatureModel: found duplicate property - " + propertyModel.Name);
                        }
                        break;
                    case PrintSchemaElementType.Option:
                        var optionModel = new OptionModel(_log, element);
                        // List.Contains compares using the option's Equals; an option reported as
                        // equal to one already held is logged and not added.
                        if (!_OptionModels.Contains(optionModel))
                        {
                            _OptionModels.Add(optionModel);
                        }  else {
                            _log.W("WARNING:PrintSchemaFeatureModel: found duplicate options - " + optionModel.Name);
                        }
                        break;
                    default:
                        _log.E("ERROR:PrintSchemaFeatureModel:  found unexpected element type!");
                        break;
                }
            }
        }
	}



    /// <summary>
    /// Built either from an Option element, which is parsed at once, or through the internal
    /// constructor from a bare name.
    /// </summary>
    public class OptionModel : PrintSchemaModel, IOptionModel {
        private readonly XNameDictionary<IPrintPropertiesModel> _Properties;
        private readonly XNameDictionary<IScoredPropertyModel> _ScoredProperties;
        private IPSALogger _log;

        private OptionConstrainedType _ConstrainedType;

        public OptionModel(IPSALogger log, XElement xElement) {
            _OriginXmlElement = xElement;
            _Properties = new XNameDictionary<IPrintPropertiesModel>();

            _ScoredProperties = new XNameDictionary<IScoredPropertyModel>();
            _log = log;
            Parse();
        }

        /// <summary>
        /// Creates an option from a name alone: no XML, no logger and no parse, so OriginXmlElement
        /// and the log stay null and ConstrainedType keeps its enum default value.
        /// </summary>
        internal OptionModel(XName name) {
            _Name = name;
            _Properties = new XNameDictionary<IPrintPropertiesModel>();
            _ScoredProperties = new XNameDictionary<IScoredPropertyModel>();
        }

        /// <summary>
        /// Determines if the constrainted typee is enumerated or none.
        /// </summary>
        public OptionConstrainedType ConstrainedType {
            get {
                return _ConstrainedType;
            }
        }

        public XNameDictionary<IPrintPropertiesModel> Properties {
            get {
                return _Properties;
            }
        }

        public XNameDictionary<IScoredPropertyModel> ScoredProperties {
            get {
                return _ScoredProperties;
            }
        }

        /// <summary>
        /// Extract the propertymodels from the options xml elements.
        /// </summary>
        private void Parse() 
        {
            XAttribute name = _OriginXmlElement.Attribute("name");
            if (name != null) {
                string optionName = _OriginXmlElement.Attribute("name").Value;
                _Name = PSNS.PrefixNameToXName(optionName);
            }

            XAttribute constrainedType = _OriginXmlElement.Attribute("constrained");
            if (constrainedType != null)
            {
                // Replace removes every occurrence of psk: before Enum.Parse, so an attribute
                // value psk:X is parsed as X; a value that is not an OptionConstrainedType member
                // throws.
                _ConstrainedType = (OptionConstrainedType)Enum.Parse(typeof(OptionConstrainedType), _OriginXmlElement.Attribute("constrained").Value.Replace("psk:",""));
            } 
            else
            {
                _ConstrainedType = OptionConstrainedType.None;
            }

            // Property and ScoredProperty children go into separate tables, each keeping the first
            // model per name and logging later repeats.
            foreach (XElement element in _OriginXmlElement.Elements()) {
                PrintSchemaElementType elementType = (PrintSchemaElementType)Enum.Parse(typeof(PrintSchemaElementType), element.Name.LocalName);
                switch (elementType) {
                    case PrintSchemaElementType.Property:
                        var propertyModel = new PropertyModel(element);
                        if (!_Properties.ContainsKey(propertyModel.Name)) {
                            _Properties.Add(propertyModel.Name, propertyModel);
                        } else {
                            _log.W("WARNING:PrintSchemaOptionModel: found duplicate property - " + propertyModel.Name);
                        }
                        break;
                    case PrintSchemaElementType.ScoredProperty:
                        var scoredPropertyModel = new ScoredPropertyModel(element);
                        if (!_ScoredProperties.ContainsKey(scoredPropertyModel.Name)) {
                            _ScoredProperties.Add(scoredPropertyModel.Name, scoredPropertyModel);
                        } else {
                            _log.W("WARNING:PrintSchemaOptionModel: found duplicate scored property - " + scoredPropertyModel.Name);
                        }
                        break;
                    default:
                        _log.E("ERROR:PrintSchemaOptionModel:  found unexpected element type!");
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Holds one paper size; the string constructor expects the form name=display,width,height.
    /// </summary>
    public class PaperSizeModel : PrintSchemaModel, IPaperSizeModel 
    {
        /// <summary>
        /// Leaves every field at its default, null names and zero sizes, for callers that fill the
        /// properties through the setters.
        /// </summary>
        public PaperSizeModel() {
        }

        /// <summary>
        /// Example: "A4=A4 Paper,210,297" splits into "A4=A4 Paper", "210" and "297", giving Width
        /// 210, Height 297, PaperSizeName A4 and DisplayName A4 Paper. Fewer than three comma parts
        /// or no '=' throws IndexOutOfRangeException, a non-integer size throws FormatException,
        /// and text after a second '=' is dropped.
        /// </summary>
        public PaperSizeModel(string paperSizeString) {
            string[] paperSizeArray = paperSizeString.Split(',');

            _Width = int.Parse(paperSizeArray[1]);
            _Height = int.Parse(paperSizeArray[2]);

            string[] sizeAndName = paperSizeArray[0].Split('=');

            _PaperSizeName = sizeAndName[0];
            _DisplayName = sizeAndName[1];
        }

        private string _DisplayName;

        public string DisplayName {
            get {
                return _DisplayName;
            }
            set {
                _DisplayName = value;
            }
        }

        private int _Height;

        public int Height {
            get {
                return _Height;
            }
            set {
                _Height = value;
            }
        }

        private string _PaperSizeName;

        public string PaperSizeName {
            get {
                return _PaperSizeName;
            }
            set {
                _PaperSizeName = value;
            }
        }

        private int _Width;

        public int Width {
            get {
                return _Width;
            }
            set {
                _Width = value;
            }
        }
    }
}
