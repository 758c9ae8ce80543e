/*
 * Builds a list of constraint items from driver and device constraint XML, and re-evaluates them
 * whenever a feature's value changes. Initialize must run first. It picks the driver constraint
 * nodes for the device capability named in the ticket's printer attributes, then appends any
 * device constraints after them. Each node whose feature name resolves to an XName is wrapped in a
 * ConstraintItem. RunConstraint then keeps only activated items and conditions that reference the
 * changed feature by local name, and invokes each condition's operation. When an operation is
 * true, the condition's setters are applied to the changed part view model, provided a matching
 * target option or parameter definition exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Helpers.Xml;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints {
  public class ConstraintSet : IConstraintSet {
    public const string PT_PSF_NAME = "name";
    public const string DEVICECAP = "DeviceCap";
    public const string CONSTRAINTS = "Constraints";
    public const string DEFAULT = "Default";
    public const string CONSTRAINT = "Constraint";
    public const string IDENTIFIER = "identifier";
    public const string INCLUDES = "includes";

    private readonly IStringWrapper _string;
    private readonly IXElementWrapper _xElement;
    private readonly IPSALogger _logger;

    /// <summary>
    /// Filled by Initialize, which only appends, so a second Initialize call adds the same
    /// constraints again; RunConstraint walks this list in insertion order.
    /// </summary>
    private List<IConstraintItem> _Constraints = new List<IConstraintItem>();
    public List<IConstraintItem> Constraints {
      get { return _Constraints; }
      set { _Constraints = value; }
    }

    public enum ActionType { Select, Warn, Disable }

    public enum TargetType { Feature, Option }

    public enum SetterType { IsEnabled, Option, Message }

    public enum OperationType { And, Or, NotEqual }

    public enum WarningLevelType { Normal, Warn, Disable }

    public ConstraintSet(IStringWrapper stringWrapper, IXElementWrapper xElement, IPSALogger logger)
    {
      this._string = stringWrapper;
      this._xElement = xElement;
      _logger = logger;
    }

    public void Initialize(IXmlDriverConstraintsWrapper driverConstraintXML,
      IEnumerable<IXmlConstraintNodeWrapper> deviceConstraints, ICompositionModel compositionModel,
      ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary, IPresetManager presetManager, IPSALogger logger,
      IEnumExtension enumExtension, IStringWrapper stringWrapper, IConvertWrapper convert )
    {
      // Starts null so the result stays null when there is no driver XML, no matching device
      // capability and no device constraints; the null check before the loop covers that case.
      IEnumerable<IXmlConstraintNodeWrapper> ConstraintNodes = null;
      if (driverConstraintXML != null)
      {
          driverConstraintXML.FixNSConflicts(CapabilityModel.PCNameSpaces);
      }
      
      ConstraintNodes = FetchDriverConstraintNodes(driverConstraintXML, compositionModel, ConstraintNodes);
      ConstraintNodes = IntegrateDeviceConstraints(deviceConstraints, ConstraintNodes);

      if (ConstraintNodes != null)
      {
        foreach (var _constraintNode in ConstraintNodes)
        {
          // Each node gets its own try block, so one malformed constraint is logged and skipped
          // while the rest are still built.
          try
          {
            var _xName = PSNS.PrefixNameToXName(_constraintNode.FeatureName);
            // Nodes whose prefixed feature name does not resolve to an XName are dropped without
            // logging.
            if (null != _xName)
              Constraints.Add(new ConstraintItem(linearizedFeaturePartVmDictionary, presetManager, logger, _constraintNode.xElement, _xName, enumExtension, stringWrapper, convert));
          }
          catch (Exception ex)
          {
            // Includes the inner exception message when there is one, otherwise an empty string.
            _logger.E($"Failed to initialize constraint for feature {_constraintNode.FeatureName}. Exception: {ex.Message} {(ex.InnerException !=null ? ex.InnerException.Message: String.Empty)}");
          }
        }
      }
    }

    /// <summary>
    /// Combines the two sources with driver nodes first. With 2 driver nodes and 3 device nodes the
    /// result has 5, driver ones leading; with null or empty driver nodes it is just the 3 device
    /// nodes. With no device nodes, the driver nodes are returned unchanged, even if null.
    /// </summary>
    private static IEnumerable<IXmlConstraintNodeWrapper> IntegrateDeviceConstraints(IEnumerable<IXmlConstraintNodeWrapper> deviceConstraints, IEnumerable<IXmlConstraintNodeWrapper> ConstraintNodes)
    {
      if (deviceConstraints != null && deviceConstraints.Any()) {
        if (ConstraintNodes != null && ConstraintNodes.Any()) {
          ConstraintNodes = ConstraintNodes.Concat(deviceConstraints);
          return ConstraintNodes;
        }
        ConstraintNodes = deviceConstraints;
      }
      return ConstraintNodes;
    }

    private IEnumerable<IXmlConstraintNodeWrapper> FetchDriverConstraintNodes(IXmlDriverConstraintsWrapper driverConstraintXML, ICompositionModel compositionModel,
      IEnumerable<IXmlConstraintNodeWrapper> ConstraintNodes) {
      // Returns the incoming ConstraintNodes unchanged unless every step succeeds: driver XML
      // present, a full chain down to the ticket property models, a printer-attributes entry, a
      // RefDevCap property and a non-empty value.
      if(driverConstraintXML!=null) {
        if(compositionModel?.FeatureCompositionModel?.TicketModel?.PropertyModels!=null)
        if(compositionModel.FeatureCompositionModel.TicketModel.PropertyModels.TryGetValue(PSNS.Ns0000.PrinterAttributes, out IPrintPropertiesModel _printerAttributes)) {
          string refDevCap=null;
          if (_printerAttributes.Properties.ContainsKey(PSNS.Ns0000.RefDevCap)) {
            // The RefDevCap value is cast directly to string, then used as the DeviceCap name to
            // select the matching constraint nodes.
            refDevCap = (string)_printerAttributes.Properties[PSNS.Ns0000.RefDevCap].Value.Value;
            if (!_string.IsNullOrEmpty(refDevCap)) {
              ConstraintNodes = driverConstraintXML.GetConstraintNodesByDeviceCapName(refDevCap);
            }
          }
        }
      }
      return ConstraintNodes;
    }

    public void RunConstraint(IPartViewModelBase featurePartVM, ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary)
    {
      // Features are matched only by local name using the current culture, so a namespace
      // difference between the operand and the changed feature does not prevent a match.
      foreach (IConstraintItem cstr in Constraints)
      {
        if (!cstr.IsActivated)
          continue;
        // Skips constraints with no operand on the changed feature before their conditions are
        // examined.
        if (cstr.OperandCaches.Any(x => _string.Equals(x.Feature.LocalName, featurePartVM.Name.LocalName, StringComparison.CurrentCulture)) == false)
          continue;
        foreach (IConditionItem cond in cstr.Conditions.Condition)
        {
          if (cond.Operation.Operands.Any(x => _string.Equals(x.Feature.LocalName, featurePartVM.Name.LocalName, StringComparison.CurrentCulture)))
          {
            // Operate evaluates the condition's operation; setters are considered only when it
            // returns true.
            if (cond.Operation.Operate.Invoke())
            {
              IEnumerable<IOptionPartViewModel> targetOptions = null;

              // Only Option setters drive the target search; other setter types are applied later
              // through Setters.Apply together with the rest.
              foreach (var setter in cond.Setters.SettersList.Where(x => x.Type == SetterType.Option))
              {
                // On every pass, the target feature comes from the first setter in the list,
                // whatever the current setter is.
                XName targetFeatureName = cond.Setters.SettersList.First().TargetFeature;
                if (linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(targetFeatureName))
                {
                  IPartViewModelBase targetPartVM = linearizedFeaturePartVmDictionary.FeatureDictionary[targetFeatureName];
                  if (targetPartVM is IFeaturePartViewModel targetFeature)
                  {
                    // A setter value of "default" selects the target item whose local name equals
                    // that of the feature's initial value.
                    if (!_string.IsNullOrWhiteSpace(setter.Value) && _string.Equals(setter.Value, "default", StringComparison.CurrentCulture))
                    {
                      targetOptions = targetFeature.Items.Where(x => _string.Equals(x.Model.Name.LocalName, targetFeature.InitialValue.Model.Name.LocalName, StringComparison.CurrentCulture));
                    }
                    else if (!_string.IsNullOrWhiteSpace(setter.Value))
                    {
                      XName optionName = PSNS.PrefixNameToXName(setter.Value);
                      targetOptions = targetFeature.Items.Where(x => _string.Equals(x.Model.Name.LocalName, optionName.LocalName, StringComparison.CurrentCulture));
                    }
                    else if (setter.ScoredPropertyName != null && setter.ScoredPropertyValue != null)
                    {
                      targetOptions = targetFeature.Items.Where(x => x.Model.ScoredProperties.ContainsKey(setter.ScoredPropertyName) && (x.Model.ScoredProperties[setter.ScoredPropertyName]?.Value.Value == setter.ScoredPropertyValue));
                    }
                    else if (setter.PropertyXName != null && !_string.IsNullOrWhiteSpace(setter.PropertyValue))
                    {
                      targetOptions = targetFeature.Items.Where(x => x.Model.Properties.ContainsKey(setter.PropertyXName) && _string.Equals((string)x.Model.Properties[setter.PropertyXName]?.Value.Value, setter.PropertyValue, StringComparison.CurrentCulture));
                    }
                    // Stops at the first setter that finds at least one matching option, so later
                    // Option setters are not searched.
                    if (targetOptions != null && targetOptions.Any())
                      break;
                  }
                  else
                  {
                    // Xml constraints come with target ParameterDef instead of FeaturePart.           
                    if (linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(targetFeatureName) &&
                      linearizedFeaturePartVmDictionary.FeatureDictionary[targetFeatureName] is IParameterDefPartViewModel targetParameterDef)
                    {
                      // A ParameterDef target has no options to match, so the setters are applied
                      // right away inside the loop, provided the changed part can accept
                      // constraints.
                      IConstraintApplicable _featurePartVM = featurePartVM as IConstraintApplicable;
                      if (_featurePartVM != null)
                      {
                        cond.Setters.SetLfpConstrainedSourcesTargets(cond.Operation.LfpConstraintSources.ToList()); 
                        cond.Setters.Apply(_featurePartVM);
                      }
                    }
                  }
                }
              }

              // A found target option only gates the step: Apply receives the changed part, not
              // the found options.
              if (targetOptions != null && targetOptions.Any()) {
                var _featurePartVM = featurePartVM as IConstraintApplicable;
                if (_featurePartVM != null) {
                  cond.Setters.SetLfpConstrainedSourcesTargets(cond.Operation.LfpConstraintSources.ToList());
                  cond.Setters.Apply(_featurePartVM);
                }
              }
            }
          }
        }
      }
    }
  }
}
