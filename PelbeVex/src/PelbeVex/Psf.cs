/*
 * Print Schema Framework names: the namespace URI and prefix, an xmlns declaration, bare local
 * names, and the same names with the psf: prefix for qualified comparisons.
 */
namespace PelbeVex
{
    public static class Psf
    {
        public const string Prefix = "psf";
        public const string Namespace = "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework";
        /// <summary>
        /// A ready-made attribute string for splicing into raw XML text. It repeats Namespace, so
        /// both must change together.
        /// </summary>
        public const string XmlnsPsf = "xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework\"";
        /// <summary>
        /// Bare local names, for building element names or XName values together with Namespace.
        /// </summary>
        public const string PrintCapabilities = "PrintCapabilities";
        public const string PrintTicket = "PrintTicket";
        public const string ParameterDef = "ParameterDef";
        public const string ParameterInit = "ParameterInit";
        public const string ParameterRef = "ParameterRef";
        public const string Property = "Property";
        public const string Value = "Value";
        public const string Feature = "Feature";
        public const string Option = "Option";
        public const string ScoredProperty = "ScoredProperty";
        public const string SelectionType = "SelectionType";
        public const string DataType = "DataType";
        public const string DefaultValue = "DefaultValue";
        public const string MaxValue = "MaxValue";
        public const string MinValue = "MinValue";
        public const string Multiple = "Multiple";
        public const string Mandatory = "Mandatory";
        public const string UnitType = "UnitType";
        public const string MinLength = "MinLength";
        public const string MaxLength = "MaxLength";
        /// <summary>
        /// Prefixed forms, which match only in documents that bind the Framework namespace to the
        /// psf prefix.
        /// </summary>
        public const string PsfSelectionType = "psf:SelectionType";
        public const string PsfFeature = "psf:Feature";
        public const string PsfProperty = "psf:Property";
        public const string PsfValue = "psf:Value";
        public const string PsfOption = "psf:Option";
        public const string PsfParameterRef = "psf:ParameterRef";
        public const string PsfDataType = "psf:DataType";
        public const string PsfDefaultValue = "psf:DefaultValue";
        public const string PsfMaxValue = "psf:MaxValue";
        public const string PsfMinValue = "psf:MinValue";
        public const string PsfMultiple = "psf:Multiple";
        public const string PsfMandatory = "psf:Mandatory";
        public const string PsfUnitType = "psf:UnitType";
        public const string PsfMinLength = "psf:MinLength";
        public const string PsfMaxLength = "psf:MaxLength";
        public const string PsfPrintTicket = "psf:PrintTicket";
        public const string PsfPrintCapabilities = "psf:PrintCapabilities";
        public const string PsfParameterInit = "psf:ParameterInit";
        /// <summary>
        /// Holds the same value as PsfSelectionType under a lower-case name, so either constant
        /// compares equal.
        /// </summary>
        public const string psfSelectionType = "psf:SelectionType";
        public const string PsfScoredProperty = "psf:ScoredProperty";
        public const string PsfParameterDef = "psf:ParameterDef";
    }
}
