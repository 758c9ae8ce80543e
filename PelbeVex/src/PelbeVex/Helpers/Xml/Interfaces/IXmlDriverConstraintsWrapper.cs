/*
 * Wraps driver constraints as an XElement. It resolves namespace prefix clashes from a supplied
 * namespace dictionary and finds constraint nodes by device capability name.
 */
using System.Collections.Generic;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlDriverConstraintsWrapper : IXmlLinqWrapper, IXmlWrapper
    {
        void FixNSConflicts(IDictionary<string, string> nameSpaces);

        IEnumerable<IXmlConstraintNodeWrapper> GetConstraintNodesByDeviceCapName(string devCapName);
    }
}
