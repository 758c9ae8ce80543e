/*
 * Wraps a feature node in a Pdc document, listing its option nodes and adding or removing them.
 * AddOption can mark the new option as the default.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlPdcFeatureNode : IXmlWrapper
    {
        IEnumerable<IXmlPdcOptionNode> Options { get; }

        IXmlPdcOptionNode AddOption(XName xName, bool isDefault);

        void RemoveOption(IXmlPdcOptionNode option);
    }
}
