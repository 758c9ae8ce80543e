/*
 * Base for the parsed models, holding the name and source element that each derived constructor
 * sets and exposing both read-only.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Interfaces;

namespace IXVEVO.PSA.PrintSchema {
    public abstract class PrintSchemaModel : IModelBase {
        protected XName _Name;
        protected XElement _OriginXmlElement;

        #region Properties

        public XName Name {
            get {
                return _Name;
            }
        }


        public XElement OriginXmlElement {
            get {
                return _OriginXmlElement;
            }
        }

        #endregion

    }
}
