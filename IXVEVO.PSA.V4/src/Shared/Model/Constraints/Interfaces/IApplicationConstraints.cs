/*
 * Read-only maps of features that applications disable.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces
{
    public interface IApplicationConstraints
    {
        /// <summary>
        /// Each string key maps to a list of dictionaries from string to XName.
        /// </summary>
        Dictionary<string, List<Dictionary<string, XName>>> DisableFeatureOn { get; }
        Dictionary<string, string> DisableFeaturesPasstrough { get; }
    }
}
