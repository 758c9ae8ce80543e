/*
 * Adds application constraints to device constraint XML under a given namespace string, and checks
 * PDF passthrough compatibility from an application name and version.
 */
using IXVEVO.PSA.V4.Shared.Model.Constraints.Constants;
using PelbeVex.Helpers.Xml.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces
{
    public interface ICallingApplicationHelper
    {
        public void AddApplicationConstraints(IXmlDeviceConstraintsWrapper deviceConstraintXML, string hpNsStr);
        bool IsPDFPassPasstroughCompatible(string appName, string appVersion);
    }
}
