/*
 * Flattens the composition model's feature part view models and all their nested subfeatures into
 * one dictionary keyed by XName. Of the parameter definitions, only JobCopiesAllDocuments is
 * added. Constraint code uses this dictionary to find target features.
 */
using System.Linq;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints {
  public class LinearizedFeaturePartVMDictionary : ILinearizedFeaturePartVMDictionary {
    private readonly IStringWrapper _string;

    public XNameDictionary<IPartViewModelBase> FeatureDictionary { get; private set; }

    public LinearizedFeaturePartVMDictionary(ICompositionModel compositionModel, IStringWrapper s)
    {
      this._string = s;
      FeatureDictionary = new XNameDictionary<IPartViewModelBase>();
      Initialize(compositionModel);
    }

    /// <summary>
    /// Clears the dictionary first, so calling Initialize again rebuilds it from the given model
    /// rather than adding to it.
    /// </summary>
    public void Initialize(ICompositionModel compositionModel) {
      FeatureDictionary.Clear();
      foreach(var vm in compositionModel.DicPartViewModel.FeatureDictionary.Values) {
        LinearizePartVM(vm);
      }
      // Parameter definitions are filtered by local name only, using the current culture, so a
      // JobCopiesAllDocuments parameter in any namespace is included.
      var vms = from pdVM in compositionModel.DicPartViewModel.ParameterDictionary.Values
                where _string.Equals(pdVM.Name.LocalName, PSNS.Psk.JobCopiesAllDocuments.LocalName, System.StringComparison.CurrentCulture)
                select pdVM;
      foreach(var vm in vms) {
        LinearizePartVM(vm);
      }
    }

    /// <summary>
    /// Adds the part under its own name and then recurses depth-first into subfeatures. A feature
    /// with two subfeatures, one of which has its own subfeature, yields four entries. No check for
    /// an existing name is made before Add.
    /// </summary>
    private void LinearizePartVM(IPartViewModelBase vm) {
      FeatureDictionary.Add(vm.Name,vm);
      if(vm is IFeaturePartViewModel fpVm) {
        foreach(var sfVM in fpVm.SubFeatures.Values) {
          LinearizePartVM(sfVM);
        }
      }
    }
  }
}
