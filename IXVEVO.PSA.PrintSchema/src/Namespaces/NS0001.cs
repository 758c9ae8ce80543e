using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces;

/// <summary>
/// http://schemas.microsoft.com/xps/2005/06/xps-rasterization-costs.
/// </summary>
public class NS0001(XNamespace ns) : NamespaceBase(ns)
{
    /// <summary>
    /// NS0001 Prefix.
    /// </summary>
    public const string Prefix = "ns0001";

    /// <summary>
    /// Gets type.
    /// </summary>
    public XName Type => GetXName("type");

    /// <summary>
    /// Gets Main.
    /// </summary>
    public XName Main => GetXName("Main");
}
