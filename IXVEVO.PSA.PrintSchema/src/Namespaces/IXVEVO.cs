/*
 * Same pattern for the "hp" prefix: DisplayString resolves to local name "DisplayString", Type to
 * "type".
 */
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces;

public class IXVEVO : NamespaceBase
{
    public const string Prefix = "hp";

    public IXVEVO(XNamespace ns) : base(ns)
    {
    }

    public new XName Type        => GetXName("type");
    public       XName DisplayString => GetXName();
}
