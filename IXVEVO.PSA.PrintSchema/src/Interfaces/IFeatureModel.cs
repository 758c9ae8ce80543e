/*
 * Feature contract extending IModelBase: nested features and properties keyed by XName, plus an
 * ordered list of options.
 */
using System.Collections.Generic;
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    public interface IFeatureModel : IModelBase
    {
        XNameDictionary<IFeatureModel> Features { get; }
        List<IOptionModel> Options { get; }
        XNameDictionary<IPrintPropertiesModel> Properties { get; }
    }
}
