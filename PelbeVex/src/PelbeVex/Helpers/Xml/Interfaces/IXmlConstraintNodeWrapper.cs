/*
 * Represents one constraint node, identified by the feature name it constrains, which can detach
 * itself from its document through Remove.
 */
namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlConstraintNodeWrapper : IXmlLinqWrapper, IXmlWrapper
    {
        string FeatureName { get; }

        void Remove();
    }
}
