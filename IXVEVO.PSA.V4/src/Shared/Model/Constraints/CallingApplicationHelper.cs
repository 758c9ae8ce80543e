/*
 * Builds disable-feature constraints from the application constraints and checks whether a calling
 * application's version is recent enough for passthrough. AddApplicationConstraints runs
 * AddDisableFeatureConstraints, which takes each DisableFeatureOn entry and turns its values into
 * setter strings (GenerateSetter) and its keys into JobApplicationName operands
 * (GenerateJobApplicationNameOperands). These are then added as one "Or" constraint node per
 * entry. IsPDFPassPasstroughCompatible looks the application up in DisableFeaturesPasstrough and
 * compares its sanitized version to the stored minimum. Both maps are read through appConstraints_
 * on each access, so later changes to that object show up here.
 */
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints
{
    public class CallingApplicationHelper : ICallingApplicationHelper
    {
        private readonly IApplicationConstraints appConstraints_;
        private readonly IStringWrapper _string;

        public CallingApplicationHelper(IApplicationConstraints applicationConstraints, IStringWrapper s)
        {
            this.appConstraints_ = applicationConstraints;
            _string = s;
        }

        private Dictionary<string, List<Dictionary<string, XName>>> DisableFeatureOn => this.appConstraints_.DisableFeatureOn;

        private Dictionary<string, string> DisableFeaturesPasstrough => this.appConstraints_.DisableFeaturesPasstrough;

        public void AddApplicationConstraints(IXmlDeviceConstraintsWrapper deviceConstraintXML, string hpNsStr)
        {
            this.AddDisableFeatureConstraints(deviceConstraintXML, hpNsStr);
        }

        public bool IsPDFPassPasstroughCompatible(string appName, string appVersion)
        {
            // The key is upper-cased, so the map must hold upper-case names, and appName must not
            // be null. An unknown name leaves requiredVersion null, and the method returns false.
            this.DisableFeaturesPasstrough.TryGetValue(appName.ToUpper(), out string requiredVersion);
            string callingAppDriverVersion = null;
            // The version is trimmed to major.minor before parsing, so suffixes such as a third
            // part or a build tag do not block the comparison.
            if (null != appVersion)
                callingAppDriverVersion = SanitizeVersion(appVersion);
            if (null != requiredVersion && null != callingAppDriverVersion)
            {
                // The stored minimum goes through the Version constructor, not TryParse, so a
                // malformed stored value throws here instead of returning false.
                System.Version minVer = new System.Version(requiredVersion);
                if (!System.Version.TryParse(callingAppDriverVersion, out System.Version currentDriverVersion))
                    return false;
                // Example: a minimum of "5.3" with appVersion "v5.10.2" sanitizes to "5.10", and
                // 5.10 compared with 5.3 is at least 0, so the result is true. A version equal to
                // the minimum also passes.
                if (currentDriverVersion.CompareTo(minVer) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The regex skips leading non-digits, then captures the major number and an optional
        /// minor. "7.1.5" gives "7.1", and "v7" gives "7.0". Input with no digits gives ".0", which
        /// TryParse rejects. Callers must not pass null.
        /// </summary>
        public static string SanitizeVersion(string input)
        {
            // Matches version like 7.1.5, v5.3, 8.10, etc.
            Match match = Regex.Match(input, @"^\D*(\d+)(?:\.(\d+))?");

            string major = match.Groups[1].Value;
            string minor = match.Groups[2].Success ? match.Groups[2].Value : "0";

            return $"{major}.{minor}";
        }
        /// <summary>
        /// Flattens the values of every dictionary, drops null names and prefixes each one with
        /// hpNsStr and a colon. For example, prefix "ns" and name "Foo" give "ns:Foo". A null list
        /// gives an empty list.
        /// </summary>
        private static List<string> GenerateSetter(string hpNsStr, List<Dictionary<string, System.Xml.Linq.XName>> value)
        {
            return value
                ?.SelectMany(dict => dict.Values)
                .Where(xn => xn != null)
                .Select(xn => hpNsStr + ":" + xn)
                .ToList()
                ?? new List<string>();

        }

        /// <summary>
        /// Emits one operand pair per dictionary key: the left side is "prefix:JobApplicationName"
        /// and the right side is "prefix:key". This method has no null guard, so value must be
        /// non-null.
        /// </summary>
        private static List<System.Tuple<string, string>> GenerateJobApplicationNameOperands(string hpNsStr, List<Dictionary<string, System.Xml.Linq.XName>> value)
        {
            return value
                .SelectMany(dict => dict.Keys)
                .Select(v => new System.Tuple<string, string>(hpNsStr + ":JobApplicationName", hpNsStr + ":" + v))
                .ToList();
        }

        private void AddDisableFeatureConstraints(IXmlDeviceConstraintsWrapper deviceConstraintXML, string hpNsStr)
        {
            // With no target XML, no constraints are added.
            if (null == deviceConstraintXML)
                return;
            foreach (var item in DisableFeatureOn)
            {
                var setters = GenerateSetter(hpNsStr, item.Value);
                var testFeature = item.Key;
                // The application-name operands are joined with "Or". The node is marked selected
                // only when at least one setter exists.
                deviceConstraintXML.AddConstraintNode(testFeature, "Or", GenerateJobApplicationNameOperands(hpNsStr, item.Value), setters, disableFeature: true, isSelected: setters.Count > 0);
            }
        }
    }
}
