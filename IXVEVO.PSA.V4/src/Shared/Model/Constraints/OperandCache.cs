/*
 * Holds one constraint operand, either a feature with an option name or a feature with a scored
 * property name and value.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints {
  public class OperandCache : IOperandCache {
    public XName Feature { get; }
    public string Option { get; }
    public XName ScoredPropertyName { get; }
    public MultiTypeWrapper ScoredPropertyValue { get; }

    public OperandCache(XName feature, string option)
    {
      Feature = feature;
      Option = option;
      ScoredPropertyName = null;
      // In the option form the scored property name is null, but the value is still a wrapper
      // around null, so ScoredPropertyValue is never null.
      ScoredPropertyValue = new MultiTypeWrapper(null);
    }

    public OperandCache(XName feature,XName scoredPropertyName, MultiTypeWrapper scoredPropertyValue)
    {
      Feature = feature;
      // In the scored-property form Option is null, and the given value is wrapped again in a new
      // MultiTypeWrapper.
      Option = null;
      ScoredPropertyName = scoredPropertyName;
      ScoredPropertyValue = new MultiTypeWrapper(scoredPropertyValue);
    }
  }
}
