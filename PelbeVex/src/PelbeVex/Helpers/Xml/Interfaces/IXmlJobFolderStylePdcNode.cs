/*
 * A node in a Pdc document that gains items from option and property name/default pairs and whose
 * children can be cleared.
 */
namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlJobFolderStylePdcNode : IXmlWrapper
    {
        void AddItem(string optionName, string optionDefault, string propName, string propDefault);

        void CleanChildNodes();
    }
}
