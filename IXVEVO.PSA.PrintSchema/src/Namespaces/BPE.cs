/*
 * Holds XNames in a caller-supplied namespace for the "bpe" prefix; parameterless GetXName calls
 * use the property's own name as local name.
 */
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces;

public class BPE : NamespaceBase
{
    public const string Prefix = "bpe";

    public BPE(XNamespace ns) : base(ns)
    {
    }

    public new XName Type                        => GetXName("type");
    public       XName JobUniversalDriverPdfPassthrough => GetXName();

    public XName trueXname => GetXName("true");
    public XName falseXname => GetXName("false");
}
