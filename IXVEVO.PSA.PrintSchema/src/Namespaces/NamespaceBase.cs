/*
 * Base for namespace holders: wraps an XNamespace and builds XNames in it, with the local name
 * defaulting to the calling member's name.
 */
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Namespaces;

public abstract class NamespaceBase
{
    protected readonly XNamespace _Namespace;

    protected NamespaceBase(XNamespace @namespace)
    {
        _Namespace = @namespace;
    }

    public XNamespace Namespace => _Namespace;

    public XName GetXName([CallerMemberName] string localname = "")
    {
        return Namespace.GetName(localname);
    }
}
