/*
 * Wraps the XML Schema and XML Schema instance namespaces, each with a fixed prefix constant; the
 * integer, string and type properties build their XName through the inherited GetXName on every
 * read.
 */
using System;
using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces
{
    public class XSD : NamespaceBase
    {
        public const string Prefix = "xsd";
        public XSD(XNamespace ns)
              : base(ns)
        {
        }

        public XName Integer { get { return GetXName("integer"); } }
        public XName String { get { return GetXName("string"); } }
    }

    public class XSI : NamespaceBase
    {
        public const string Prefix = "xsi";
        public XSI(XNamespace ns)
              : base(ns)
        {
        }

        public XName Type { get { return GetXName("type"); } }
    }
}
