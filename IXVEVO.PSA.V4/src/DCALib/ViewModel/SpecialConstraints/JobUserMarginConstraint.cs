/*
 * Builds and runs a special constraint that ties the JobUserMargin feature to JobMarginsLayout.
 * SetConstraints checks a persisted per-printer flag and the calling application. Only when both
 * report PDF passthrough support does it generate constraint XML in the injected wrapper and
 * initialize the constraint set from its nodes. RunConstraints later hands the feature and the
 * linearized feature dictionary to that same constraint set, so the generated rules reach the set
 * only after SetConstraints has passed both checks.
 */
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using System;
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.SpecialConstraints
{
    public class JobUserMarginConstraint : MediaTypeConstraints, ISpecialConstraintsWithXmlGenerator
    {
        /// <summary>
        /// Shared by SetConstraints, which initializes it, and RunConstraints, which runs it;
        /// nothing else in this class initializes it.
        /// </summary>
        public IConstraintSet _constraintSet;

        private readonly IPSALogger _log;
        private readonly ISettingsUISessionWrapper _settings;
        private readonly ICompositionModel _compositionModel;
        private readonly ILinearizedFeaturePartVMDictionary _linearizedFeaturePartVmDictionary;
        private readonly IPresetManager _presetManager;
        private readonly IEnumExtension _enumExtension;
        private readonly IStringWrapper _stringWrapper;
        private readonly IConvertWrapper _convert;
        private readonly IXmlDeviceConstraintsWrapper _xmlConstraints;
        private readonly IPersistenceManager _persistenceManager;
        private readonly ICallingApplicationHelper _callingApplicationHelper;

        public string ConstraintNamespace { get; set; }
        public string Feature { get; set; }
        public string ConstrainedBy { get; set; }

        public JobUserMarginConstraint(IPSALogger log, ISettingsUISessionWrapper settings, ICompositionModel compositionModel,
            ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary, IPresetManager presetManager, IEnumExtension enumExtension,
            IStringWrapper stringWrapper, IConvertWrapper convert, IPersistenceManager persistenceManager,
            ICallingApplicationHelper callingApplicationHelper, IXmlDeviceConstraintsWrapper xmlDeviceConstraintsWrapper, IConstraintSet constraintSet)
        {
            _log = log;
            _settings = settings;
            _compositionModel = compositionModel;
            _linearizedFeaturePartVmDictionary = linearizedFeaturePartVmDictionary;
            _presetManager = presetManager;
            _enumExtension = enumExtension;
            _stringWrapper = stringWrapper;
            _convert = convert;
            _persistenceManager = persistenceManager;
            _callingApplicationHelper = callingApplicationHelper;
            _xmlConstraints = xmlDeviceConstraintsWrapper;
            _constraintSet = constraintSet;

            ConstraintNamespace = string.Empty;
            // Feature and ConstrainedBy hold the bare member names JobUserMargin and
            // JobMarginsLayout from the print schema namespace, not prefixed XML names.
            Feature = nameof(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.JobUserMargin);
            ConstrainedBy = nameof(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.JobMarginsLayout);
        }

        public void RunConstraints(IFeaturePartViewModel feature, IFeaturePartViewModel constrainedBy)
        {
            _log.I("JobUserMarginConstraint.RunConstraints() Init");
            // Delegates entirely to the constraint set, passing the feature together with the
            // linearized feature dictionary.
            _constraintSet.RunConstraint(feature, _linearizedFeaturePartVmDictionary);
            _log.I("JobUserMarginConstraint.RunConstraints() End");
        }

        public void SetConstraints(IXmlDeviceConstraintsWrapper constraintXML, IXmlMediaTypeInfoWrapper papers)
        {
            _log.I("JobUserMarginConstraint.SetConstraints() Init");

            // Reads the persisted PdfPasstroughCompatible node for the current printer; if the
            // node is null, the null-conditional check below treats the printer as not compatible.
            var node = _persistenceManager.GetFeaturePersistenceNode(_settings.IppPrintDevice.PrinterName, "PdfPasstroughCompatible");
            var isCallingApplicationPdfPasstroughtCompatible = _callingApplicationHelper.IsPDFPassPasstroughCompatible(_settings.SourceAppDisplayName, _settings.SourceAppVersion);

            // The comparison is exact and case-sensitive, so only the text true counts; if either
            // check fails, this call leaves the constraint set uninitialized.
            if (node?.InnerText == "true" && isCallingApplicationPdfPasstroughtCompatible)
            {
                _log.I("JobUserMarginConstraint.SetConstraints() printer pdf compatible and application pdf compatible");

                // The incoming constraintXML is replaced by the generated wrapper, whose nodes
                // then seed the constraint set along with the composition model, dictionaries and
                // helpers.
                constraintXML = GenerateConstraintSet();

                _constraintSet.Initialize(
                    null,
                    constraintXML.GetAllConstraintNodes(),
                    _compositionModel,
                    _linearizedFeaturePartVmDictionary,
                    _presetManager,
                    _log,
                    _enumExtension,
                    _stringWrapper,
                    _convert
                );
            }
        }

        /// <summary>
        /// Resets the shared wrapper first, so each call starts from an empty set instead of
        /// appending to the nodes from an earlier call.
        /// </summary>
        private IXmlDeviceConstraintsWrapper GenerateConstraintSet()
        {
            this._xmlConstraints.Reset();
            // Constraint node for hp:JobUserMargin that applies the oversize operand with Or over
            // the values ns0000:_3mm and ns0000:_5mm.
            this._xmlConstraints.AddConstraintNode("hp:JobUserMargin", "Or",
                GetOversizeOperands(), new List<string> { "ns0000:_3mm", "ns0000:_5mm" },
                false, true, null);

            // Condition node for the same feature and values, which combines ClipContentsByMargins
            // layout and JobRemoveBlankAreas On through And.
            this._xmlConstraints.AddConditionNode("hp:JobUserMargin", "And",
                GetRbaCcbmOperands(), new List<string> { "ns0000:_3mm", "ns0000:_5mm" },
                false, true, null);

            return this._xmlConstraints;
        }

        /// <summary>
        /// Each tuple pairs a feature name with one of its option names, here JobMarginsLayout set
        /// to Oversize.
        /// </summary>
        private static List<Tuple<string, string>> GetOversizeOperands()
        {
            return new List<Tuple<string, string>>
            {
                new Tuple<string, string>("hp:JobMarginsLayout", "hp:Oversize")
            };
        }

        private static List<Tuple<string, string>> GetRbaCcbmOperands()
        {
            return new List<Tuple<string, string>>
            {
                new Tuple<string, string>("hp:JobMarginsLayout", "hp:ClipContentsByMargins"),
                new Tuple<string, string>("hp:JobRemoveBlankAreas", "hp:On")
            };
        }
    }
}
