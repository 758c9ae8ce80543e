/*
 * Maps XML namespace URIs used in print schema documents to short prefixes and back. Each static
 * property hands out one cached wrapper object built around a fixed URI, and both conversion
 * methods draw on that same set of wrappers. PrefixNameToXName accepts an expanded {uri}local
 * string or a prefix:local string and returns an XName, while XNameToPrefixName turns an XName
 * back into prefix:local text. Both consult CapabilityModel.PCNameSpaces, a prefix-to-URI map,
 * before the built-in prefixes, so its contents at call time change the results. The built-in
 * prefix strings are the same in both methods, so a name can round-trip.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces
{
    /// <summary>
    /// All members are static and there is no instance state, so callers use the class without
    /// constructing it.
    /// </summary>
    public class PSNS
    {
        #region NameSpace0000
        /// <summary>
        /// The static field initializer creates this wrapper before any getter can run; the getter
        /// recreates it only when the field is null, and every namespace below follows the same
        /// pattern.
        /// </summary>
        private static NS0000 _Ns0000 = new NS0000(XNamespace.Get("http://schemas.hp.com/ptpc/2006/1"));
        public static NS0000 Ns0000
        {
            get
            {
                if (PSNS._Ns0000 == null)
                {
                    PSNS._Ns0000 = new NS0000(XNamespace.Get("http://schemas.hp.com/ptpc/2006/1"));
                }
                return PSNS._Ns0000;
            }
        }
        #endregion

        #region NameSpacePsf
        private static PSF _Psf = new PSF(XNamespace.Get("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework"));
        public static PSF Psf
        {
            get
            {
                if (PSNS._Psf == null)
                {
                    PSNS._Psf = new PSF(XNamespace.Get("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework"));
                }
                return PSNS._Psf;
            }
        }
        #endregion

        #region NameSpacePsk
        private static PSK _Psk = new PSK(XNamespace.Get("http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords"));
        public static PSK Psk
        {
            get
            {
                if (PSNS._Psk == null)
                {
                    PSNS._Psk = new PSK(XNamespace.Get("http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords"));
                }
                return PSNS._Psk;
            }
        }
        #endregion

        #region NameSpaceXSD
        /// <summary>
        /// The XML Schema instance URI used for _Xsi begins with this URI, so a plain substring
        /// test for this one also matches instance names; PrefixNameToXName guards against that.
        /// </summary>
        private static XSD _Xsd = new XSD(XNamespace.Get("http://www.w3.org/2001/XMLSchema"));
        public static XSD Xsd
        {
            get
            {
                if (PSNS._Xsd == null)
                {
                    PSNS._Xsd = new XSD(XNamespace.Get("http://www.w3.org/2001/XMLSchema"));
                }
                return PSNS._Xsd;
            }
        }
        #endregion

        #region NameSpaceXSI
        private static XSI _Xsi = new XSI(XNamespace.Get("http://www.w3.org/2001/XMLSchema-instance"));
        public static XSI Xsi
        {
            get
            {
                if (PSNS._Xsi == null)
                {
                    PSNS._Xsi = new XSI(XNamespace.Get("http://www.w3.org/2001/XMLSchema-instance"));
                }
                return PSNS._Xsi;
            }
        }
        #endregion

        #region NameSpaceBPE
        private static BPE _Bpe = new BPE(XNamespace.Get("http://www.adobe.com/bpeschema"));
        public static BPE Bpe
        {
            get
            {
                if (PSNS._Bpe == null)
                {
                    PSNS._Bpe = new BPE(XNamespace.Get("http://www.adobe.com/bpeschema"));
                }
                return PSNS._Bpe;
            }
        }
        #endregion
        #region NameSpaceHP
        private static IXVEVO _Hp = new IXVEVO(XNamespace.Get("http://schemas.hp.com/ptpc/2006/2"));
        public static IXVEVO Hp
        {
            get
            {
                if (PSNS._Hp == null)
                {
                    PSNS._Hp = new IXVEVO(XNamespace.Get("http://schemas.hp.com/ptpc/2006/2"));
                }
                return PSNS._Hp;
            }
        }
        #endregion
        #region NameSpacePSK v1.1
        private static PSK11 _Psk11 = new PSK11(XNamespace.Get("http://schemas.microsoft.com/windows/2013/05/printing/printschemakeywordsv11"));
        public static PSK11 Psk11
        {
            get
            {
                if (PSNS._Psk11 == null)
                {
                    PSNS._Psk11 = new PSK11(XNamespace.Get("http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12"));
                }
                return PSNS._Psk11;
            }
        }
        private static PSK12 _Psk12 = new PSK12(XNamespace.Get("http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12"));
        public static PSK12 Psk12
        {
            get
            {
                if (PSNS._Psk12 == null)
                {
                    PSNS._Psk12 = new PSK12(XNamespace.Get("http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12"));
                }
                return PSNS._Psk12;
            }
        }
        #endregion
        #region NameSpace NS001

        private static NS0001 _Ns0001 = new NS0001(XNamespace.Get("http://schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp"));
        public static NS0001 Ns0001
        {
            get
            {
                if (PSNS._Ns0001 == null)
                {
                    PSNS._Ns0001 = new NS0001(XNamespace.Get("http://schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp"));
                }
                return PSNS._Ns0001;
            }
        }
        #endregion
        #region NameSpace NS0002
        /// <summary>
        /// Constructed with the same URI string as _Psk12, and both conversion methods test Ns0002
        /// before Psk12, so a name in that URI is handled by the Ns0002 branch.
        /// </summary>
        private static NS0002 _Ns0002 = new NS0002(XNamespace.Get("http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12"));
        public static NS0002 Ns0002
        {
            get
            {
                if (PSNS._Ns0002 == null)
                {
                    PSNS._Ns0002 = new NS0002(XNamespace.Get("http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12"));
                }
                return PSNS._Ns0002;
            }
        }
        #endregion

        #region NameSpace NS0003
        private static NS0003 _Ns0003 = new NS0003(XNamespace.Get("http://schemas.microsoft.com/windows/printing/oemdriverpt/Microsoft_IPP"));
        public static NS0003 Ns0003
        {
            get
            {
                if (PSNS._Ns0003 == null)
                {
                    PSNS._Ns0003 = new NS0003(XNamespace.Get("http://schemas.microsoft.com/windows/printing/oemdriverpt/Microsoft_IPP"));
                }
                return PSNS._Ns0003;
            }
        }
        #endregion


        /// <summary>
        /// Resolves a name string to an XName in one of two forms: an expanded string containing a
        /// known URI, such as the XML Schema instance URI in braces followed by type, or
        /// prefix:local text such as psk:PageMediaSize. Null or empty input and an unrecognised
        /// non-empty prefix both give null; input without a colon, or with an empty prefix, throws
        /// InvalidCastException.
        /// </summary>
        public static XName PrefixNameToXName(string value)
        {
            // Stays null unless a branch below assigns it, and is returned as is.
            XName name = null;
            if (!string.IsNullOrEmpty(value))
            {
                // Known URIs are tested with Contains over the whole string, in this fixed order,
                // and the first match wins; XName.Get then parses the expanded {uri}local form
                // only to take the local name, and the namespace of the result comes from the
                // matching wrapper.
                if (value.Contains(Ns0000.Namespace.NamespaceName))
                {
                    name = PSNS.Ns0000.GetXName(XName.Get(value).LocalName);
                }
                else if (value.Contains(Psf.Namespace.NamespaceName))
                {
                    name = PSNS.Psf.GetXName(XName.Get(value).LocalName);
                }
                else if (value.Contains(Psk.Namespace.NamespaceName))
                {
                    name = PSNS.Psk.GetXName(XName.Get(value).LocalName);
                }
                else if (value.Contains(Xsd.Namespace.NamespaceName) && !value.Contains(Xsi.Namespace.NamespaceName))
                {
                    name = PSNS.Xsd.GetXName(XName.Get(value).LocalName);
                }
                else if (value.Contains(Xsi.Namespace.NamespaceName))
                {
                    name = PSNS.Xsi.GetXName(XName.Get(value).LocalName);
                }
                else if (value.Contains(Bpe.Namespace.NamespaceName))
                {
                    name = PSNS.Bpe.GetXName(XName.Get(value).LocalName);
                }
                else if (value.Contains(Hp.Namespace.NamespaceName))
                {
                    name = PSNS.Hp.GetXName(XName.Get(value).LocalName);
                }
                else if (value.Contains(Ns0001.Namespace.NamespaceName))
                {
                    name = PSNS.Ns0001.GetXName(XName.Get(value).LocalName);
                }
                else if (value.Contains(Ns0002.Namespace.NamespaceName))
                {
                    name = PSNS.Ns0002.GetXName(XName.Get(value).LocalName);
                }
                else if (value.Contains(Ns0003.Namespace.NamespaceName))
                {
                    name = PSNS.Ns0003.GetXName(XName.Get(value).LocalName);
                }
                else if (value.Contains(Psk11.Namespace.NamespaceName))
                {
                    name = PSNS.Psk11.GetXName(XName.Get(value).LocalName);
                }
                else if (value.Contains(Psk12.Namespace.NamespaceName))
                {
                    name = Psk12.GetXName(XName.Get(value).LocalName);
                }
                else
                {
                    // Prefix form: for psk:PageMediaSize the split gives psk and PageMediaSize;
                    // only the first two pieces are read, so a:b:c yields local name b and drops
                    // c.
                    string[] splittedValue = value.Split(':');
                    // A string with no colon, such as PageMediaSize alone, has one piece and is
                    // rejected here.
                    if (splittedValue.Length < 2)
                        throw new InvalidCastException(value + " is invalid prefix.");
                    string prefix = splittedValue[0];
                    string localName = splittedValue[1];
                    // Prefixes registered in the custom map are tried before the built-in switch,
                    // so a custom entry whose key is psk overrides the built-in psk namespace.
                    if (CapabilityModel.PCNameSpaces?.Count > 0 && CapabilityModel.PCNameSpaces.ContainsKey(prefix))
                    {
                        name = XNamespace.Get(CapabilityModel.PCNameSpaces[prefix]).GetName(localName);
                    }
                    // name is still null when the custom map had no entry for the prefix, which
                    // sends the lookup to the fixed prefix table.
                    if (string.IsNullOrEmpty(name?.ToString()))
                    {
                        // Matching is case-sensitive, and these prefix strings, including pskv11
                        // and psk12, are the ones XNameToPrefixName writes, so editing one side
                        // alone breaks round trips.
                        switch (prefix)
                        {
                            case "ns0000":
                                name = PSNS.Ns0000.GetXName(localName);
                                break;
                            case "psf":
                                name = PSNS.Psf.GetXName(localName);
                                break;
                            case "psk":
                                name = PSNS.Psk.GetXName(localName);
                                break;
                            case "xsd":
                                name = PSNS.Xsd.GetXName(localName);
                                break;
                            case "xsi":
                                name = PSNS.Xsi.GetXName(localName);
                                break;
                            case "bpe":
                                name = PSNS.Bpe.GetXName(localName);
                                break;
                            case "hp":
                                name = PSNS.Hp.GetXName(localName);
                                break;
                            case "ns0001":
                                name = PSNS.Ns0001.GetXName(localName);
                                break;
                            case "ns0002":
                                name = PSNS.Ns0002.GetXName(localName);
                                break;
                            case "ns0003":
                                name = PSNS.Ns0003.GetXName(localName);
                                break;
                            case "pskv11":
                                name = PSNS.Psk11.GetXName(localName);
                                break;
                            case "psk12":
                                name = Psk12.GetXName(localName);
                                break;
                            // An unknown non-empty prefix falls through with name null, so the
                            // method returns null; only an empty prefix, as in :Foo, can throw. An
                            // expanded string with an unrecognised URI splits at the colon after
                            // its scheme, gets a non-empty prefix and also yields null.
                            default:
                                if (string.IsNullOrEmpty(prefix))
                                    throw new InvalidCastException(value + " is invalid localname.");
                                break;
                        }
                    }
                }
            }

            return name;
        }


        /// <summary>
        /// Inverse of PrefixNameToXName: builds prefix:local text from an XName, taking the prefix
        /// from the custom map first and the built-in namespaces second, and returns null when the
        /// namespace matches neither. A null name throws NullReferenceException on its first member
        /// access.
        /// </summary>
        public static string XNameToPrefixName(XName name)
        {
            string value = default;

            // Custom entries win over built-in ones: a built-in URI registered in the map under
            // another prefix is written with that prefix.
            if (CapabilityModel.PCNameSpaces?.Count > 0)
            {
                // Exact URI comparison over the map's entries. When nothing matches,
                // FirstOrDefault yields a default pair whose Key is null, which the whitespace
                // check rejects; when several prefixes share one URI, the first in enumeration
                // order is used.
                var pcNamespace = CapabilityModel.PCNameSpaces.FirstOrDefault(ns => ns.Value == name.NamespaceName);
                if (!string.IsNullOrWhiteSpace(pcNamespace.Key))
                {
                    value = string.Format("{0}:{1}", pcNamespace.Key, name.LocalName);
                    return value;
                }
                // Fallback match where a custom URI merely contains the name's URI. This is looser
                // than the exact match above, so it runs second. Every URI contains the empty one,
                // so a name without a namespace is left to the built-in prefixes.
                pcNamespace = CapabilityModel.PCNameSpaces.FirstOrDefault(ns => name.NamespaceName.Length > 0 && ns.Value.Contains(name.NamespaceName));
                if (!string.IsNullOrWhiteSpace(pcNamespace.Key))
                {
                    value = string.Format("{0}:{1}", pcNamespace.Key, name.LocalName);
                    return value;
                }
            }

            // Built-in namespaces are compared by equality, not substring; for example, a name in
            // the Psk namespace with local name PageMediaSize becomes psk:PageMediaSize, which
            // PrefixNameToXName maps back through its psk case.
            if (name.Namespace == PSNS.Ns0000.Namespace)
            {
                value = string.Format("{0}:{1}", "ns0000", name.LocalName);
            }
            else if (name.Namespace == PSNS.Psf.Namespace)
            {
                value = string.Format("{0}:{1}", "psf", name.LocalName);
            }
            else if (name.Namespace == PSNS.Psk.Namespace)
            {
                value = string.Format("{0}:{1}", "psk", name.LocalName);
            }
            else if (name.Namespace == PSNS.Xsd.Namespace)
            {
                value = string.Format("{0}:{1}", "xsd", name.LocalName);
            }
            else if (name.Namespace == PSNS.Xsi.Namespace)
            {
                value = string.Format("{0}:{1}", "xsi", name.LocalName);
            }
            else if (name.Namespace == PSNS.Bpe.Namespace)
            {
                value = string.Format("{0}:{1}", "bpe", name.LocalName);
            }
            else if (name.Namespace == PSNS.Hp.Namespace)
            {
                value = string.Format("{0}:{1}", "hp", name.LocalName);
            }
            else if (name.Namespace == PSNS.Ns0001.Namespace)
            {
                // Ns0002 is tested before Psk12, and the two wrappers are built from the same URI,
                // so a name in that namespace comes out with the ns0002 prefix.
                value = string.Format("{0}:{1}", "ns0001", name.LocalName);
            }
            else if (name.Namespace == PSNS.Ns0002.Namespace)
            {
                value = string.Format("{0}:{1}", "ns0002", name.LocalName);
            }
            else if (name.Namespace == PSNS.Ns0003.Namespace)
            {
                value = string.Format("{0}:{1}", "ns0003", name.LocalName);
            }
            else if (name.Namespace == PSNS.Psk11.Namespace)
            {
                value = string.Format("{0}:{1}", "pskv11", name.LocalName);
            }
            else if (name.Namespace == PSNS.Psk12.Namespace)
            {
                value = string.Format("{0}:{1}", "psk12", name.LocalName);
            }
            // Null here means neither the custom map nor any built-in namespace matched;
            // PrefixNameToXName turns null back into null.
            return value;
        }
    }
}
