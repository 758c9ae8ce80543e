using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces;

/// <summary>
/// Print schema keywords extension namespace (2013).
/// </summary>
public class PSK11(XNamespace ns) : NamespaceBase(ns)
{
    /// <summary>
    /// PSK11 Prefix.
    /// </summary>
    public const string Prefix = "pskv11";

    /// <summary>
    /// The local name is lowercase "type". Case-sensitive matching means "Type" would not match.
    /// </summary>
    public XName Type => GetXName("type");
}
