using System.Xml.Linq;

namespace PelbeVex.Shared.Constants
{
    /// <summary>
    /// Names in the print capabilities, grouped by namespace.
    /// </summary>
    public static class PrintCapabilitiesConstants
    {
        /// <summary>
        /// The IPP print schema keywords namespace.
        /// </summary>
        public static class ipp
        {
            private static readonly XNamespace Ns = Namespace.IppNameSpace;

            public static readonly XName Main = Ns + "Main";
        }
    }
}
