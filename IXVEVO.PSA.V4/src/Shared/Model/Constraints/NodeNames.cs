/*
 * Holds fixed element and attribute names used in constraint XML.
 */
namespace IXVEVO.PSA.V4.Shared.Model.Constraints {
  public class NodeNames {
    public static string Action => "Action";
    public static string Condition => "Condition";
    public static string Conditions => "Conditions";
    public static string Constraint => "Constraint";
    public static string Constraints => "Constraints";
    public static string Feature => "Feature";
    /// <summary>
    /// Name and ValueType are lowercase, so they match attribute names rather than element names.
    /// </summary>
    public static string Name => "name";
    public static string Operand => "Operand";
    public static string Operation => "Operation";
    public static string Operator => "Operator";
    public static string Option => "Option";
    public static string ScoredProperty => "ScoredProperty";
    public static string ValueType => "type";
    public static string Setter => "Setter";
    public static string Setters => "Setters";
    public static string Type => "Type";
    public static string Value => "Value";
    public static string PropertyName => "PropertyName";
    public static string PropertyValue => "PropertyValue";
    public static string ParameterDef => "ParameterDef";
    public static string Property => "Property";
    public static string Where => "Where";
  }
}
