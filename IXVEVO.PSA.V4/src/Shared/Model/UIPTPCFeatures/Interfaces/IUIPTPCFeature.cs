using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces
{
    /// <summary>
    /// A UI-only feature added to the ticket and capability documents.
    /// </summary>
    public interface IUIPTPCFeature
    {
        /// <summary> This method updates the Presentation Ticket and Capability with new PTPC features (this feature)
        /// </summary>
        /// <param name="pt">XmlDocument object Presentation Ticket</param>
        /// <param name="pc">XmlDocument object Presentation Capability</param>
        void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces, string ippPrefix, string hpPrefix);
    }
}
