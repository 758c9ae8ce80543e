/*
 * Option contract adding a constraint kind plus properties and scored properties, both
 * dictionaries keyed by XName.
 */
using IXVEVO.PSA.PrintSchema.Enums;
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    public interface IOptionModel : IModelBase
    {
        OptionConstrainedType ConstrainedType { get; }
        XNameDictionary<IPrintPropertiesModel> Properties { get; }
        XNameDictionary<IScoredPropertyModel> ScoredProperties { get; }
    }
}
