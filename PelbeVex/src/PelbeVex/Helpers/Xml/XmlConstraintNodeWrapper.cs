/*
 * Holds one Constraint XElement, set either by reference from an existing tree or by parsing a
 * string. xElement, Data and FeatureName all read a deep copy, while Remove detaches the held
 * element itself from its parent.
 */
using PelbeVex.Helpers.Xml.Interfaces;
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml
{
    internal class XmlConstraintNodeWrapper : IXmlConstraintNodeWrapper
    {
        private XElement _xElement;

        public XmlConstraintNodeWrapper()
        {

        }

        public XElement xElement { get => new XElement(_xElement); }

        public string Data { get => xElement.ToString(); }

        public string FeatureName { get => xElement.Attribute("Feature").Value; }

        public void Initialize(XElement node)
        {
            _xElement = node;
        }

        public void Parse(string dpb)
        {
            _xElement = XElement.Parse(dpb);
        }

        public void Remove()
        {
            _xElement.Remove();
        }
    }
}
