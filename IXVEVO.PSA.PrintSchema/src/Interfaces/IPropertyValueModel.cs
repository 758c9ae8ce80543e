/*
 * Holds a settable MultiTypeWrapper value together with its read-only type XName.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    public interface IPropertyValueModel 
    {
        MultiTypeWrapper Value { get; set; }
        XName Type { get; }
    }
}
