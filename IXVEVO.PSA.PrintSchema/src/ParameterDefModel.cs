/*
 * Models the parameter elements of a print schema document. ParameterDefModel reads a definition's
 * name and collects its Property children, ParameterInitModel reads an initializer's name and its
 * Value child, and PrintSchemaParameterRefModel only resolves a reference's name. Each does all of
 * its work in its constructor.
 */
using System;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Enums;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Utils;
using RalbeTia;
using IXVEVO.PSA.PrintSchema.Namespaces;
namespace IXVEVO.PSA.PrintSchema {
    public class ParameterDefModel : PrintSchemaModel, IParameterDefModel
    {
        private readonly XNameDictionary<IPrintPropertiesModel> _Properties;

        private IPSALogger _log;

        /// <summary>
        /// Internal, so code outside this assembly cannot construct a definition directly.
        /// </summary>
        internal ParameterDefModel(IPSALogger log, XElement xelement) {
            _OriginXmlElement = xelement;
            _Properties = new XNameDictionary<IPrintPropertiesModel>();
            _log = log;
            Parse();
        }

        #region Properties

        public XNameDictionary<IPrintPropertiesModel> Properties {
            get {
                return _Properties;
            }
        }

        #endregion

        private void Parse() {
            if (_OriginXmlElement.Attribute("name") != null) {
                var tempName = PSNS.PrefixNameToXName(_OriginXmlElement.Attribute("name").Value);
                _Name = tempName;
            }

            foreach (XElement element in _OriginXmlElement.Elements()) {
                PrintSchemaElementType elementType = (PrintSchemaElementType)Enum.Parse(typeof(PrintSchemaElementType), element.Name.LocalName);
                // Any child other than Property is logged and skipped, though a local name outside
                // the enum has already thrown in Enum.Parse above.
                if (elementType == PrintSchemaElementType.Property) {
                    var propertyModel = new PropertyModel(element);
                    // There is no ContainsKey check here, so a repeated property name goes
                    // straight to XNameDictionary.Add.
                    _Properties.Add(propertyModel.Name, propertyModel);
                } else {
                    _log.E("Not Expected Element Type!!!");
                }
            }
        }
    }

    public class ParameterInitModel : PrintSchemaModel, IParameterInitModel
    {
        private IPSALogger _log;
        private ValueModel _Value;


        public ParameterInitModel(IPSALogger log, XElement originXml) {
            _OriginXmlElement = originXml;
            _log = log;
            Parse();
        }

        #region Properties

        public IPrintSchemaValue Value {
            get {
                return _Value;
            }
        }

        #endregion

        private void Parse() {
            if (_OriginXmlElement.Attribute("name") != null) {
                var tempName = PSNS.PrefixNameToXName(_OriginXmlElement.Attribute("name").Value);
                _Name = tempName;
            }


            foreach (XElement element in _OriginXmlElement.Elements()) {
                PrintSchemaElementType elementType = (PrintSchemaElementType)Enum.Parse(typeof(PrintSchemaElementType), element.Name.LocalName);
                if (elementType == PrintSchemaElementType.Value) {
                    // Each Value child replaces the previous one, so the last one wins; with no
                    // Value child, Value stays null.
                    _Value = new ValueModel(_log, element);
                } else {
                    _log.E("Not Expected Element Type!!!");
                }
            }
        }
    }

    public class PrintSchemaParameterRefModel : PrintSchemaModel {
        public PrintSchemaParameterRefModel(XElement xelement) {
            _OriginXmlElement = xelement;
            // The name attribute is required: when it is absent, Attribute returns null and
            // reading Value throws NullReferenceException.
            string tempName = _OriginXmlElement.Attribute("name").Value;
            _Name = PSNS.PrefixNameToXName(tempName);
        }
    }
}
