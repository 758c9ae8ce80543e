using System.Diagnostics;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Enums;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Utils;
using RalbeTia;
using IXVEVO.PSA.PrintSchema.Namespaces;

namespace IXVEVO.PSA.PrintSchema {
    /// <summary>
    /// This class parses the print ticket (job xml) into print schema models.
    /// </summary>
    public class PrintTicketModel : IPrintTicketModel {
        #region PrivateFields

        /// <summary>
        /// The print ticket (job xml file) in XElement type
        /// </summary>
        private XElement _CurrentTicket;

        /// <summary>
        /// The print ticket in original copy so it can be reset when needed.
        /// </summary>
        private readonly XElement _OriginTicketXML;

        /// <summary>
        /// These tables are cleared and refilled by Reset, never replaced, so references callers
        /// already hold stay valid.
        /// </summary>
        private readonly XNameDictionary<IFeatureModel> _FeatureModels =
            new XNameDictionary<IFeatureModel>();

        private readonly XNameDictionary<IParameterInitModel> _ParameterInitModel =
            new XNameDictionary<IParameterInitModel>();

        private readonly XNameDictionary<IPrintPropertiesModel> _PropertyModels =
            new XNameDictionary<IPrintPropertiesModel>();

        private IPSALogger _log;

        #endregion

        public PrintTicketModel(IPSALogger log, XElement originXml) {
            _OriginTicketXML = originXml;
            _log = log;
            Reset();
        }

        #region Properties

        /// <summary>
        /// Return in XElement format.
        /// </summary>
        public XElement CurrentTicketXML {
            get { return _CurrentTicket; }
        }

        /// <summary>
        /// Returns the feature models in the ticket.
        /// </summary>
        public XNameDictionary<IFeatureModel> FeatureModels {
            get { return _FeatureModels; }
        }

        /// <summary>
        /// Returns the original unprocessed ticket xml.
        /// </summary>
        public XElement OriginTicketXML {
            get { return _OriginTicketXML; }
        }

        /// <summary>
        /// Returns the parameter init models in the ticket.
        /// </summary>
        public XNameDictionary<IParameterInitModel> ParameterInitModel {
            get { return _ParameterInitModel; }
        }

        /// <summary>
        /// Returns the property model in the ticket.
        /// </summary>
        public XNameDictionary<IPrintPropertiesModel> PropertyModels {
            get { return _PropertyModels; }
        }

        #endregion

        public IModelBase GetFeature(XName name) {
            if (FeatureModels.ContainsKey(name)) {
                return FeatureModels[name];
            } else if (ParameterInitModel.ContainsKey(name)) {
                return ParameterInitModel[name];
            } else if (PropertyModels.ContainsKey(name)) {
                return PropertyModels[name];
            }
             _log.E("GetFeature() - Can not find {0} in Ticket.", name);
            return null;
        }

        /// <summary>
        /// When an update to the ticket has been made it will often be necessary to completely reset all the properties and option of interest.
        /// </summary>
        public void Reset() {
            // Parsing again from the saved string gives an independent copy, so edits to the
            // current ticket never touch the original one.
            _CurrentTicket = XElement.Parse(_OriginTicketXML.ToString(SaveOptions.OmitDuplicateNamespaces)); //reset the current ticket xml.
            
            // Must clear before Parse, because Parse adds without checking for duplicates and
            // would throw on names left from the previous pass.
            _FeatureModels.Clear();
            _ParameterInitModel.Clear();
            _PropertyModels.Clear();
            Parse();
            
        }

        /// <summary>
        /// Preprocess the print ticket (job.xml).
        /// </summary>
        private void Parse() {
            Stopwatch stopWatch = Stopwatch.StartNew();
            _log.I("Printer Ticket Parsing Started ");

            foreach (XElement element in _CurrentTicket.Elements()) {
                XElement node = element;

                // A JobInputBin feature is rewritten as PageInputBin, keeping only its last
                // child's first attribute as the option name. FirstAttribute being null throws
                // here.
                if (element.FirstAttribute.Value.Contains("JobInputBin") && node.LastNode!=null)
                {
                    node = CreateFeatureNode("psk:PageInputBin");
                    // If the last node is not an element, the cast throws. An empty attribute
                    // value makes CreateOptionNode return null, and XElement.Add ignores a null.
                    node.Add(CreateOptionNode(((XElement)element.LastNode).FirstAttribute.Value));
                }

                PrintSchemaElementType elementType = (PrintSchemaElementType)System.Enum.Parse(typeof(PrintSchemaElementType), node.Name.LocalName);

                switch (elementType)
                {
                    case PrintSchemaElementType.Feature:
                        var featureModel = new FeatureModel(_log, node);
                        if (featureModel.Name != null) {
                            // Unlike the capability parser, duplicates are not checked, so a
                            // repeated feature, parameter or property name in the ticket throws on
                            // Add.
                            _FeatureModels.Add(featureModel.Name, featureModel);
                        }
                        break;
                    case PrintSchemaElementType.ParameterInit:
                        var parameterInitModel = new ParameterInitModel(_log, node);
                        _ParameterInitModel.Add(parameterInitModel.Name, parameterInitModel);
                        break;
                    case PrintSchemaElementType.Property:
                        var propertyModel = new PropertyModel(node);
                        _PropertyModels.Add(propertyModel.Name, propertyModel);
                        break;

                   default:
                        _log.E("Not Expected Element Type!!!");
                        break;
                }
            }
            
            stopWatch.Stop();
            _log.I("Printer Ticket Parsing Time : {0}ms ", stopWatch.ElapsedMilliseconds);
        }

        /// <summary>
        /// Returns null for a null or empty name instead of an option without a name.
        /// </summary>
        private XElement CreateOptionNode(string optionName)
        {
            XElement option = null;

            if (!string.IsNullOrEmpty(optionName))
            {
                option = new XElement(PSNS.Psf.Option);

                if (option != null)
                {
                    option.SetAttributeValue("name", optionName);
                }

            }

            return option;
        }

        private XElement CreateFeatureNode(string featureName)
        {
            XElement feature = null;

            if (!string.IsNullOrEmpty(featureName))
            {
                feature = new XElement(PSNS.Psf.Feature);

                if (feature != null)
                {
                    feature.SetAttributeValue("name", featureName);
                }

            }

            return feature;
        }

    }
}
