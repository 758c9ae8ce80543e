/*
 * Holds the shared helpers that read a name and a typed value out of Print Schema XML elements for
 * constraint parsing. Values are written through ref parameters, so the caller's variables are
 * only changed when an element is given. A null element is skipped, while a missing Name
 * attribute, Value child or ValueType attribute throws.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints
{
    public abstract class ConstraintItemBase
    {
        private readonly IConvertWrapper _convert;

        protected ConstraintItemBase(IConvertWrapper convert)
        {
            _convert = convert;
        }

        /// <summary>
        /// Resolves the prefixed Name attribute to an XName. The Value child's type is checked: an
        /// xsd integer is stored through AsInt using the convert wrapper, and anything else is kept
        /// as a string.
        /// </summary>
        protected void GetScoredProperty(
            XElement element,
            ref XName name,
            ref PrintSchema.Utils.MultiTypeWrapper value)
        {
            if (element == null)
                return;
            name = PSNS.PrefixNameToXName(element.Attribute(NodeNames.Name).Value);
            var xname = PSNS.PrefixNameToXName(element.Element(NodeNames.Value)
                .Attribute(NodeNames.ValueType).Value);
            if (PSNS.Xsd.Integer == xname)
                value.AsInt = _convert.ToInt32(element.Element(NodeNames.Value).Value);
            else
                value.AsString = element.Element(NodeNames.Value).Value;
        }

        /// <summary>
        /// Uses the text of the Value child when there is one, otherwise the element's own text.
        /// </summary>
        protected void GetProperty(XElement element, ref XName name, ref string value)
        {
            if (element == null)
                return;
            name = PSNS.PrefixNameToXName(element.Attribute(NodeNames.Name).Value);
            var findValue = element.Element(NodeNames.Value);
            value = findValue != null ? findValue.Value : element.Value;
        }

        /// <summary>
        /// Same typed-value rule as GetScoredProperty, but without reading a name.
        /// </summary>
        protected void GetParameterDef(XElement element, ref PrintSchema.Utils.MultiTypeWrapper value)
        {
            if (element == null)
                return;
            var xname = PSNS.PrefixNameToXName(element.Element(NodeNames.Value)
                .Attribute(NodeNames.ValueType).Value);
            if (PSNS.Xsd.Integer == xname)
                value.AsInt = _convert.ToInt32(element.Element(NodeNames.Value).Value);
            else
                value.AsString = element.Element(NodeNames.Value).Value;
        }
    }
}
