/*
 * Base contract pairing each model's XName with its originating XElement.
 */
using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    public interface IModelBase
    {
        XName Name { get; }
        XElement OriginXmlElement { get; }
    }
}
