/*
 * Holds one value of any type and converts it on demand to string, int or XName, through implicit
 * operators or the As* properties. The AsInt and AsXName getters fall back to -1 or null, while
 * the implicit int operator uses int.Parse and throws on bad text.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Namespaces;

namespace IXVEVO.PSA.PrintSchema.Utils;

public class MultiTypeWrapper
{
    private object _Value;

    public MultiTypeWrapper(object value)
    {
        // Unwraps a nested wrapper so the stored value is never itself a MultiTypeWrapper.
        _Value = value is MultiTypeWrapper wrapper ? wrapper._Value : value;
    }

    public static implicit operator int(MultiTypeWrapper value)
    {
        return int.Parse(value.ToString()!);
    }

    public static implicit operator string(MultiTypeWrapper value)
    {
        return value?.ToString();
    }

    public static implicit operator XName(MultiTypeWrapper value)
    {
        return PSNS.PrefixNameToXName(value.ToString()!);
    }

    public override string ToString()
    {
        return _Value?.ToString();
    }

    public string AsString
    {
        get => _Value?.ToString();
        set => _Value = value;
    }

    public int AsInt
    {
        get
        {
            if (_Value is int i) return i;

            if (int.TryParse(_Value?.ToString(), out var number)) return number;

            // -1 marks null or unparsable values, e.g. "abc" gives -1.
            return -1;
        }
        set => _Value = value;
    }

    public XName AsXName
    {
        get
        {
            if (_Value is XName name) return name;

            try
            {
                // XName.Get throws on text that is not a valid name; the catch turns that into
                // null.
                if (_Value != null) return XName.Get(_Value.ToString()!);
            }
            catch
            {
            }

            return null;
        }
        set => _Value = value;
    }

    public override bool Equals(object? obj)
    {
        // For string, int or XName arguments the comparison goes through the matching As* getter,
        // so a stored "5" equals the int 5.
        if (obj is MultiTypeWrapper wrapper) return _Value.Equals(wrapper._Value);

        if (obj is string stringValue) return stringValue == AsString;

        if (obj is int intValue) return intValue == AsInt;

        if (obj is XName xname) return xname == AsXName;

        return false;
    }

    public override int GetHashCode()
    {
        // A null value hashes to 0.
        return _Value?.GetHashCode() ?? 0;
    }
}
