/*
 * Models one print-schema Property node with a name, an optional typed value and nested child
 * properties. CurrentTicket turns the node into XML recursively: its own Value element comes
 * first, then each child's CurrentTicket. The name is required at construction. The value can be
 * replaced until one exists; after that, only its string content is updated.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts
{
    public class PropertyPartViewModel : IPropertyPartViewModel
    {
        private readonly XName _DataType;
        private readonly XName _Name;
        #region Member Fields
        private bool _IsAppliedToTIcket;
        private MultiTypeWrapper _Value;
        /// <summary>
        /// Child properties, filled by callers through the Properties getter and written out after
        /// this node's own value.
        /// </summary>
        private readonly XNameDictionary<IPropertyPartViewModel> _Properties = new();
        private readonly IStringWrapper _string;
        #endregion

        #region Constructors
        public PropertyPartViewModel(XName dataType, XName name, MultiTypeWrapper value, IStringWrapper s)
        {
            _DataType = dataType;
            _Value = value;
            _string = s;
            _IsAppliedToTIcket = false;
            // The null check runs after the other fields are assigned. A null name still throws
            // ArgumentNullException before the object is usable.
            _Name = (name != null) ? name : throw new ArgumentNullException("name");
        }

        /// <summary>
        /// Convenience overload that wraps a plain string before delegating to the main
        /// constructor.
        /// </summary>
        public PropertyPartViewModel(XName dataType, XName name, string value, IStringWrapper s)
            : this(dataType, name, new MultiTypeWrapper(value), s)
        {
        }
        #endregion

        #region Properties
        public XElement CurrentTicket
        {
            get
            {
                XElement node = new XElement(PSNS.Psf.Property);
                node.SetAttributeValue("name", PSNS.XNameToPrefixName(_Name));
                // A null value produces a Property element with only its name and any children,
                // without a Value child.
                if (_Value != null)
                {
                    XElement value = new XElement(PSNS.Psf.Value);
                    value.SetAttributeValue(PSNS.Xsi.Type,
                                            PSNS.XNameToPrefixName(_DataType));
                    value.Value = _string.Format("{0}", _Value);
                    node.Add(value);
                }

                // Children are serialised recursively, so grandchildren appear nested inside each
                // child's element.
                foreach (var p in _Properties.Values)
                {
                    node.Add(p.CurrentTicket);
                }
                return node;
            }
        }

        public XName DataType
        {
            get
            {
                return _DataType;
            }
        }

        public bool IsAppliedToTIcket
        {
            get
            {
                return _IsAppliedToTIcket;
            }
            set
            {
                _IsAppliedToTIcket = value;
            }
        }

        public XName Name
        {
            get
            {
                return _Name;
            }
        }

        public XNameDictionary<IPropertyPartViewModel> Properties
        {
            get
            {
                return _Properties;
            }
        }

        public MultiTypeWrapper Value
        {
            get
            {
                return _Value;
            }
            set
            {
                // The first assignment stores the wrapper itself. Later assignments keep that
                // wrapper and only overwrite its string content through the explicit string
                // conversion.
                if (_Value == null)
                {
                    _Value = value;
                }
                else
                {
                    _Value.AsString = (string)value;
                }
            }
        }

        #endregion
    }
}
