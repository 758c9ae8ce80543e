/*
 * Print property part: a named MultiTypeWrapper value with a data type, its ticket element, and
 * nested properties keyed by XName.
 */
using IXVEVO.PSA.PrintSchema.Utils;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces
{
    public interface IPropertyPartViewModel
    {
        XElement CurrentTicket { get; }
        XName DataType { get; }
        bool IsAppliedToTIcket { get; set; }
        XName Name { get; }
        XNameDictionary<IPropertyPartViewModel> Properties { get; }
        MultiTypeWrapper Value { get; set; }
    }
}
