/*
 * XML Schema type names. Underscore-prefixed constants hold bare local names, and xsd-prefixed
 * constants hold the qualified forms used as property value types.
 */
namespace PelbeVex
{
    public static class Xsd
    {
        public const string Prefix = "xsd";
        public const string Namespace = "http://www.w3.org/2001/XMLSchema";
        public const string _QName = "QName";
        public const string _String = "string";
        public const string _Integer = "integer";
        public const string _Decimal = "decimal";
        public const string _Boolean = "boolean";
        public const string _Float = "float";
        public const string _Double = "double";
        /// <summary>
        /// Qualified forms. xsdString has the same value as the default value-type string in
        /// IXmlPdcOptionNode and IXmlPdcParamDefNode.
        /// </summary>
        public const string xsdQName = "xsd:QName";
        public const string xsdString = "xsd:string";
        public const string xsdInteger = "xsd:integer";
        public const string xsdDecimal = "xsd:decimal";
        public const string xsdBoolean = "xsd:boolean";
        public const string xsdFloat = "xsd:float";
        public const string xsdDouble = "xsd:double";
    }
}
