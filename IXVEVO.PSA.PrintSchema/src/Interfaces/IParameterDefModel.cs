/*
 * Parameter definition contract exposing its properties in an XName-keyed dictionary.
 */
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    public interface IParameterDefModel : IModelBase
    {
        XNameDictionary<IPrintPropertiesModel> Properties { get; }
    }
}
