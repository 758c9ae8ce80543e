/*
 * String-keyed dictionary that also accepts XName keys, reducing them to their local name, so
 * names that differ only in namespace share one entry.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Utils;

public class XNameDictionary<V> : Dictionary<string, V>
{
    new public bool ContainsKey(XName key)
    {
        return base.ContainsKey(key.LocalName);
    }

    new public V this[XName key]
    {
        get => base[key.LocalName];
        set => base[key.LocalName] = value;
    }

    /// <summary>
    /// Throws ArgumentException, as Dictionary.Add does, when the local name is already present.
    /// </summary>
    new public void Add(XName key, V value)
    {
        base.Add(key.LocalName, value);
    }

    new public void Remove(XName key)
    {
        base.Remove(key.LocalName);
    }

    public bool ContainsXNameKey(XName key)
    {
        return base.ContainsKey(key.LocalName);
    }

    new public bool TryGetValue(XName key, out V value)
    {
        return base.TryGetValue(key.LocalName, out value);
    }
}
