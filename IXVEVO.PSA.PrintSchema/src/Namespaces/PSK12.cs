/*
 * Supplies XName values for the keyword extension namespace. Each expression-bodied property
 * passes a fixed local name to GetXName on every access, and the namespace is given by the caller.
 */
using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces;

/// <summary>
/// Print schema keywords extension namespace (2019).
/// </summary>
public class PSK12(XNamespace ns) : NamespaceBase(ns)
{
    /// <summary>
    /// PSK12 Prefix.
    /// </summary>
    public const string Prefix = "psk12";

    public XName Type => GetXName("type");

    /// <summary>
    /// Lowercase names such as mediaType, xDimension and unit are kept exactly as written, and Type
    /// maps to lowercase "type", because XML names are case-sensitive.
    /// </summary>
    public XName mediaType => GetXName("mediaType");

    public XName xDimension => GetXName("xDimension");

    public XName yDimension => GetXName("yDimension");

    public XName unit => GetXName("unit");

    public XName LeftImageableMargin => GetXName("LeftImageableMargin");

    public XName RightImageableMargin => GetXName("RightImageableMargin");

    public XName TopImageableMargin => GetXName("TopImageableMargin");

    public XName BottomImageableMargin => GetXName("BottomImageableMargin");

    public XName BorderlessImageableSize => GetXName("BorderlessImageableSize");

    public XName PortraitImageableSize => GetXName("PortraitImageableSize");
}
