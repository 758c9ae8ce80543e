using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces;

/// <summary>
/// http://schemas.microsoft.com/xps/2005/06/documentstructure/.
/// </summary>
public class NS0003(XNamespace ns) : NamespaceBase(ns)
{
    /// <summary>
    /// NS0003 Prefix.
    /// </summary>
    public const string Prefix = "ns0003";

    /// <summary>
    /// Gets type.
    /// </summary>
    public XName Type => GetXName("type");
}
