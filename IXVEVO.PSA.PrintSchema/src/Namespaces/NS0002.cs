using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces;

/// <summary>
/// http://schemas.microsoft.com/xps/2005/06/documentstructure/resources.
/// </summary>
public class NS0002(XNamespace ns) : NamespaceBase(ns)
{
    /// <summary>
    /// NS0002 Prefix.
    /// </summary>
    public const string Prefix = "ns0002";

    /// <summary>
    /// Gets type.
    /// </summary>
    public XName Type => GetXName("type");
}
