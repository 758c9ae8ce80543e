/*
 * Supplies XName values for the print schema framework vocabulary. Each read-only property passes
 * one fixed local name to GetXName from NamespaceBase, and the namespace itself comes from the
 * caller through the primary constructor. The properties are expression-bodied, so every access
 * calls GetXName again and the class stores nothing of its own. Prefix is a separate constant that
 * these properties do not read.
 */
using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces;

/// <summary>
/// http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework.
/// </summary>
public class PSF(XNamespace ns) : NamespaceBase(ns)
{
    public const string Prefix = "psf";

    public XName DataType => GetXName("DataType");

    public XName DefaultValue => GetXName("DefaultValue");

    public XName Feature => GetXName("Feature");

    public XName Mandatory => GetXName("Mandatory");

    public XName MaxLength => GetXName("MaxLength");

    public XName MaxValue => GetXName("MaxValue");

    public XName MinLength => GetXName("MinLength");

    public XName MinValue => GetXName("MinValue");

    public XName Multiple => GetXName("Multiple");

    public XName Option => GetXName("Option");

    public XName ParameterDef => GetXName("ParameterDef");

    public XName ParameterInit => GetXName("ParameterInit");

    public XName ParameterRef => GetXName("ParameterRef");

    public XName PrintCapabilities => GetXName("PrintCapabilities");

    public XName Property => GetXName("Property");

    public XName ScoredProperty => GetXName("ScoredProperty");

    public XName UnitType => GetXName("UnitType");

    public XName Value => GetXName("Value");
}
