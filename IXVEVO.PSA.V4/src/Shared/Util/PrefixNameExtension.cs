using IXVEVO.PSA.PrintSchema.Namespaces;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Util
{
    /// <summary>
    /// "prefix:local" strings (as in FeatureMap.xml) to XName, through PSNS.
    /// </summary>
    public static class PrefixNameExtension
    {
        public static XName PrefixNameToXName(this string value)
        {
            return PSNS.PrefixNameToXName(value);
        }
    }
}
