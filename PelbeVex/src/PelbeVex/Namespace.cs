/*
 * Holds the IPP print-schema namespace in three forms (a path without scheme and with a trailing
 * slash, a bare URI, and a full xmlns attribute) together with a URI-to-prefix lookup.
 */
using System.Collections.Generic;

namespace PelbeVex
{
    public static class Namespace
    {
        public const string IppSchema = @"schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp/";
        public const string IppNameSpace = @"http://schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp";
        public const string XmlNsIpp = @"xmlns:ipp=""http://schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp""";
        public const string Ns0000 = "ns0000";

        /// <summary>
        /// Uses the default case-sensitive string comparer, so a lookup needs the exact URI; the
        /// map is readonly only as a reference, and entries can still be added or changed.
        /// </summary>
        public static readonly Dictionary<string, string> UriToPrefixMap = new Dictionary<string, string>
        {
            { "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf" },
            { "http://www.w3.org/2001/XMLSchema", "xsd" },
            { "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords", "psk" },
            { "http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12", "psk12" }
        };
    }
}
