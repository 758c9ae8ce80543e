/*
 * Builds and enforces printer feature constraints over a dictionary of feature part view models.
 * InitializeConstraints takes driver constraint XML from the composition model and device
 * constraint XML from a property-bag file. It lets each special constraint claim and strip its own
 * nodes, adds application constraints, then hands what remains to the shared constraint set.
 * StartMonitoring subscribes to changes on the part view models, and each change resets warning
 * state and re-runs every regular and special constraint. StopMonitoring removes exactly what
 * StartMonitoring added.
 */
using IXVEVO.PSA.V4.Shared.Model.Constraints;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints;
using IXVEVO.PSA.V4.SharedLib.Model.Interfaces;
using RalbeTia;
using PelbeVex.Helpers.Xml;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel
{
    /// <summary>
    /// ConstraintViewModel
    /// Could contain a mix of constraint definitions from XmlDriverConstraint (driver defined constraints),
    /// XmlDeviceConstraint (device defined constraints) - it also checks if there are app defined constraints.
    ///
    /// Clients to this class needs to first call
    ///    InitializeConstraints(...)
    ///    StartMonitoring()
    /// to have constraints function.
    /// End clients needs to call StopMonitoring() to remove constraints monitoring (Make sure you call this to prevent memory leaks!)
    ///
    /// Public methods exposed:
    ///    InitializeConstraints(...)
    ///       - To be called after creating this class to parse the constraints.
    ///    StartMonitoring()
    ///       - Indicates to this class that clients is ready to start monitoring and running the constraints.
    ///    StopMonitoring()
    ///       - Stops monitoring and running constraints. Meant to be called when closing down.
    ///    public void RunInitialConstraint()
    ///       - Meant to be called once the user interface is created and supporting features. This will execute constraints once to initialize any constraints.
    /// </summary>
    public class ConstraintViewModel : ViewModelBase, IConstraintViewModel
    {
        private readonly IPSALogger _log;
        /// <summary>
        /// Same dictionary that monitoring, reset and checking walk; InitializeConstraints gives
        /// the constraint set its own dictionary argument instead of this one.
        /// </summary>
        private readonly ILinearizedFeaturePartVMDictionary _linearizedFeaturePartVmDictionary;
        private readonly IStringWrapper _string;
        private readonly IEnumerable<ISpecialConstraints> _specialConstraints;
        /// <summary>
        /// Holds the regular constraints; ResetAllWarningLevel reads its Constraints to find which
        /// features to reset.
        /// </summary>
        private readonly IConstraintSet _ConstraintSet;

        public ConstraintViewModel(
            IPSALogger logger,
            ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary,
            IStringWrapper stringWrapper,
            IEnumerable<ISpecialConstraints> specialConstraints,
            IConstraintSet constraintSet)
        {
            _log = logger;
            _linearizedFeaturePartVmDictionary = linearizedFeaturePartVmDictionary;
            _string = stringWrapper;
            _specialConstraints = specialConstraints;
            _ConstraintSet = constraintSet;
        }

        public void InitializeConstraints(
            ICompositionModel compositionModel,
            IQueueHelper queue,
            ICallingApplicationHelper applicationConstraintsHelper,
            ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary,
            IDeviceTabModel deviceTabModel,
            IPresetManager presetManager,
            IEnumExtension enumExtension,
            IFileSystemManager fileman,
            IPackageWrapper packageWrapper,
            IPathWrapper pathWrapper,
            IConvertWrapper convert)
        {
            // Any exception while loading, parsing or initializing is logged and swallowed, so the
            // caller gets no signal and the constraint set may stay uninitialized.
            try
            {
                IXmlDriverConstraintsWrapper xmlDriverConstraintWrapperNode =
                    compositionModel.PrinterExtensionArgs.PropertyBags.DPB.ConstraintXML;
                IXmlDeviceConstraintsWrapper xmlDeviceConstraintWrapper = null;

                // Null when neither property-bag file exists; special constraint handling is then
                // skipped and the constraint set gets null for device nodes.
                IXmlDevicePropertyBagWrapper xmlDevPropBag = LoadDevicePropertyBag(queue, deviceTabModel, fileman, packageWrapper, pathWrapper);

                if (xmlDevPropBag != null)
                {
                    xmlDeviceConstraintWrapper = xmlDevPropBag.GetDeviceConstraints();
                    // Runs before application constraints are added and before the set is
                    // initialized, so nodes removed here never reach the general constraint set.
                    HandleSpecialConstraints(xmlDeviceConstraintWrapper, xmlDevPropBag);
                }

                // The namespace prefix of the printer ticket is retrieved and used when adding the application constraints.
                var namespaceNamePrinterTicket =
                    compositionModel.PrinterExtensionArgs.PrinterTicketXml?.Elements().First().GetPrefixOfNamespace
                        ("http://schemas.hp.com/ptpc/2006/1") ?? "ns0001";

                // The prefix falls back to a fixed default when the ticket is absent or the
                // namespace has no prefix; a ticket with no elements makes First throw into the
                // catch below.
                applicationConstraintsHelper.AddApplicationConstraints(xmlDeviceConstraintWrapper,
                    namespaceNamePrinterTicket);

                // Receives the driver nodes plus only the device nodes left after
                // special-constraint removal.
                _ConstraintSet.Initialize(xmlDriverConstraintWrapperNode,
                    xmlDeviceConstraintWrapper?.GetAllConstraintNodes(),
                    compositionModel,
                    linearizedFeaturePartVmDictionary,
                    presetManager,
                    _log,
                    enumExtension,
                    _string,
                    convert);
            }
            catch (Exception ex)
            {
                _log.E(ex);
            }
        }

        /// <summary>
        /// A special constraint runs when its namespace node exists, or always when it implements
        /// ISpecialConstraintsWithXmlGenerator; a generator with no matching node still gets
        /// SetConstraints with the papers, but nothing is removed.
        /// </summary>
        private void HandleSpecialConstraints(IXmlDeviceConstraintsWrapper deviceConstraintXML, IXmlDevicePropertyBagWrapper devPropBag)
        {
            foreach (ISpecialConstraints sConstraint in _specialConstraints)
            {
                var constraintNode = deviceConstraintXML.GetConstraintNodeWrapper(sConstraint.ConstraintNamespace);

                if (constraintNode != null || sConstraint is ISpecialConstraintsWithXmlGenerator)
                {
                    sConstraint.SetConstraints(deviceConstraintXML, devPropBag.GetPapers());

                    // Cleanup the XML. Remove the constraint node that has been handled by the special constraint.
                    if (constraintNode != null)
                    {
                        constraintNode.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Prefers the queue-specific PdlDPB.xml for the selected printer, then the default file in
        /// the installed package, else returns null. Only existence is checked, so a read or parse
        /// failure throws into the caller's catch.
        /// </summary>
        private static IXmlDevicePropertyBagWrapper LoadDevicePropertyBag(IQueueHelper queue, IDeviceTabModel deviceTabModel, IFileSystemManager fileman, IPackageWrapper packageWrapper, IPathWrapper pathWrapper)
        {
            string printerDisplayName = deviceTabModel.SelectedPrinterDestinationModel.DisplayName;

            string printerConditionalAVDSPath = pathWrapper.Combine(queue.GetDPBPath(printerDisplayName), "PdlDPB.xml");
            string packageDefaultPath = pathWrapper.Combine(packageWrapper.GetCurrentInstalledLocationPath(), "IXVEVO.PSA.PELMELIAPrintLib", @"SupportedFiles\DefaultDPBParsed.xml");
            IXmlDevicePropertyBagWrapper xmlDevPropBag = new XmlDevicePropertyBagWrapper();

            string filePath;

            if (fileman.Exists(printerConditionalAVDSPath))
            {
                filePath = printerConditionalAVDSPath;
            }
            else if (fileman.Exists(packageDefaultPath))
            {
                filePath = packageDefaultPath;
            }
            else
            {
                return null;
            }

            xmlDevPropBag.Parse(fileman.ReadAllText(filePath));

            return xmlDevPropBag;
        }

        /// <summary>
        /// Only feature parts and parameter parts are subscribed. Calling this twice without
        /// StopMonitoring attaches each handler twice, so every change runs the full check twice.
        /// </summary>
        public void StartMonitoring()
        {
            foreach (var partVm in _linearizedFeaturePartVmDictionary.FeatureDictionary.Values)
            {
                if (partVm is IFeaturePartViewModel featurePartVieWModel)
                {
                        featurePartVieWModel.SelectionChanged += OnFeaturePartSelectionChanged;
                }
                else if (partVm is IParameterDefPartViewModel parameterDefPartViewModel)
                {
                    parameterDefPartViewModel.ValueChanged += OnParameterDefPartValueChanged;
                }
            }
        }

        /// <summary>
        /// Must run before closing, since each subscription lets a part view model keep this view
        /// model reachable.
        /// </summary>
        public void StopMonitoring()
        {
            foreach (var partVm in _linearizedFeaturePartVmDictionary.FeatureDictionary.Values)
            {
                if (partVm is IFeaturePartViewModel featurePartVieWModel)
                {
                        featurePartVieWModel.SelectionChanged -= OnFeaturePartSelectionChanged;
                }
                else if (partVm is IParameterDefPartViewModel parameterDefPartViewModel)
                {
                    parameterDefPartViewModel.ValueChanged -= OnParameterDefPartValueChanged;
                }
            }
        }

        /// <summary>
        /// Same reset-then-check pass as the change handlers, but without their null check on
        /// Constraints, which the reset iterates.
        /// </summary>
        public void RunInitialConstraint()
        {
            ResetAllWarningLevel();
            CheckAllConstraint();
        }

        /// <summary>
        /// Resets only features constraints can touch: each regular constraint's target, and both
        /// features of a special constraint whose two entries exist and are feature part view
        /// models. It must precede the check so earlier disabled items and warnings do not carry
        /// over.
        /// </summary>
        private void ResetAllWarningLevel()
        {
            foreach (var constraint in _ConstraintSet.Constraints)
            {
                if (_linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(constraint.TargetFeature) && _linearizedFeaturePartVmDictionary.FeatureDictionary[constraint.TargetFeature] is IFeaturePartViewModel feature)
                {
                    ResetFeature(feature);
                }
            }

            foreach (var xan in _specialConstraints)
            {
                if (_linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(xan.Feature) && _linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(xan.ConstrainedBy))
                {
                    if (_linearizedFeaturePartVmDictionary.FeatureDictionary[xan.Feature] is IFeaturePartViewModel feature
                        && _linearizedFeaturePartVmDictionary.FeatureDictionary[xan.ConstrainedBy] is IFeaturePartViewModel constraint)
                    {
                        ResetFeature(feature);
                        ResetFeature(constraint);
                    }
                }
            }
        }

        /// <summary>
        /// Items are copied with ToList before each update pass.
        /// </summary>
        private void ResetFeature(IFeaturePartViewModel feature)
        {
            feature.IsEnabled = true;
            feature.IsLfpConstraintMsgVisible = false;
            feature.ConstraintTargets.Clear();
            feature.ConstraintSources.Clear();
            feature.Items.ToList().ForEach(item => { item.WarningLevel = ConstraintSet.WarningLevelType.Normal; });
            feature.Items.ToList().ForEach(item => { item.IsEnabled = true;});
        }

        private void CheckAllConstraint()
        {
            // Every entry is checked, not only the one that changed, so one change re-evaluates
            // all constraints.
            foreach (var partVm in _linearizedFeaturePartVmDictionary.FeatureDictionary.Values)
            {
                _ConstraintSet?.RunConstraint(partVm, _linearizedFeaturePartVmDictionary);
            }

            // Runs after the regular set, so special constraints act on the state it leaves.
            ApplySpecialConstraints();
        }

        private void ApplySpecialConstraints()
        {
            foreach (ISpecialConstraints constraint in _specialConstraints)
            {
                if (!IsSpecialConstraintApplicable(constraint))
                {
                    continue;
                }

                // The keys are known to exist, but an entry that is not a feature part view model
                // gives null here, and that null is passed on.
                var feature = _linearizedFeaturePartVmDictionary.FeatureDictionary[constraint.Feature] as IFeaturePartViewModel;
                var constrainedBy = _linearizedFeaturePartVmDictionary.FeatureDictionary[constraint.ConstrainedBy] as IFeaturePartViewModel;

                constraint.RunConstraints(feature, constrainedBy);
            }
        }

        /// <summary>
        /// For example, a special constraint whose Feature exists but whose ConstrainedBy is
        /// missing is skipped here and in the reset.
        /// </summary>
        private bool IsSpecialConstraintApplicable(ISpecialConstraints constraint)
        {
            return _linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(constraint.Feature) &&
                   _linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(constraint.ConstrainedBy);
        }

        /// <summary>
        /// Sender and new value are ignored; nothing runs while the constraint set or its
        /// Constraints is null.
        /// </summary>
        private void OnFeaturePartSelectionChanged(object sender, IOptionPartViewModel newvalue)
        {
            if (_ConstraintSet != null && _ConstraintSet.Constraints != null)
            {
                ResetAllWarningLevel();
                CheckAllConstraint();
            }
        }

        private void OnParameterDefPartValueChanged(object sender, object newvalue)
        {
            if (_ConstraintSet != null && _ConstraintSet.Constraints != null)
            {
                ResetAllWarningLevel();
                CheckAllConstraint();
            }
        }
    }
}
