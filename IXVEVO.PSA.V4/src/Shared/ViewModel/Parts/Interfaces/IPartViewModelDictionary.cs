/*
 * Lookup tables of feature, parameter and property part view models, each an XNameDictionary keyed
 * by XName.
 */
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces
{
    public interface IPartViewModelDictionary
    {
        XNameDictionary<IFeaturePartViewModel> FeatureDictionary { get; }
        XNameDictionary<IParameterDefPartViewModel> ParameterDictionary { get; }
        XNameDictionary<IPropertyPartViewModel> PropertyDictionary { get; }
    }
}
