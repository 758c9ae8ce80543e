/*
 * Property contract that nests further properties by XName, forming a tree.
 */
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    public interface IPrintPropertiesModel : IPropertyModel
    {
        XNameDictionary<IPrintPropertiesModel> Properties { get; }
    } 
}
