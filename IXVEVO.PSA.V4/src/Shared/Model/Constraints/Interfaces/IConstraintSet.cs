/*
 * Contracts for a set of constraints and for the lookup, by XName, of the feature part view models
 * that the constraints work against.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using RalbeTia;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces
{
    /// <summary>
    /// Read-only lookup from XName to part view model.
    /// </summary>
    public interface ILinearizedFeaturePartVMDictionary
    {
        PrintSchema.Utils.XNameDictionary<IPartViewModelBase> FeatureDictionary { get; }
    }

    /// <summary>
    /// The constraint list is settable as a whole, not only its contents.
    /// </summary>
    public interface IConstraintSet
    {
        List<IConstraintItem> Constraints { get; set; }
        /// <summary>
        /// Receives driver and device constraint XML together with the models, logger and wrappers
        /// it needs.
        /// </summary>
        void Initialize(IXmlDriverConstraintsWrapper driverConstraintXML,
                        IEnumerable<IXmlConstraintNodeWrapper> deviceConstraintXML,
                        ICompositionModel compositionModel,
                        ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary,
                        IPresetManager presetManager,
                        IPSALogger logger,
                        IEnumExtension enumExtension,
                        IStringWrapper stringWrapper,
                        IConvertWrapper convert);
        /// <summary>
        /// Runs against one part view model; the lookup is passed again on each call, besides the
        /// one given to Initialize.
        /// </summary>
        void RunConstraint(IPartViewModelBase featurePartVM,
                           ILinearizedFeaturePartVMDictionary _linearizedFeaturePartVmDictionary);
    }
}
