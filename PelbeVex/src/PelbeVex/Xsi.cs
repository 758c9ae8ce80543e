/*
 * XML Schema instance names. Namespace and XMLSchemainstance hold the same URI, and xsiType is the
 * qualified name of the type attribute.
 */
namespace PelbeVex
{
    public static class Xsi
    {
        public const string Prefix = "xsi";
        public const string Namespace = "http://www.w3.org/2001/XMLSchema-instance";
        public const string xsiType = "xsi:type";
        public const string XMLSchemainstance = "http://www.w3.org/2001/XMLSchema-instance";
    }
}
