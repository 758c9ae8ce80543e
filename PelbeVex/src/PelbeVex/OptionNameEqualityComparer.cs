using System.Collections.Generic;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex
{
    /// <summary>
    /// Comparer for Option names.
    /// </summary>
    public class OptionNameEqualityComparer : IEqualityComparer<IXmlNode>
    {
        /// <summary>
        /// The string wrapper
        /// </summary>
        private readonly IStringWrapper _string;

        /// <summary>
        /// Initializes a new instance of the OptionNameEqualityComparer class.
        /// </summary>
        /// <param name="s">The s.</param>
        public OptionNameEqualityComparer(IStringWrapper s)
        {
            this._string = s;
        }

        /// <summary>
        /// Determines whether the specified object are equals or not.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns><c>true</c> if are equal; otherwise, <c>false</c>.</returns>
        public bool Equals(IXmlNode x, IXmlNode y)
        {
            // Compares only the "name" attributes. Two nodes without a name, or two null nodes,
            // are treated as equal.
            var xName = x?.Attributes?.GetNamedItem("name")?.InnerText;
            var yName = y?.Attributes?.GetNamedItem("name")?.InnerText;

            // A culture-sensitive comparison; GetHashCode below uses the ordinal string hash.
            // Names that are equal only under culture rules can therefore hash differently.
            return _string.Equals(xName, yName, System.StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Returns a HashCode for the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// A hash code for the specified object.
        /// </returns>
        public int GetHashCode(IXmlNode obj)
        {
            // Null nodes and nodes without a name hash to 0, which matches Equals treating them as
            // equal.
            return obj?.Attributes?.GetNamedItem("name")?.InnerText?.GetHashCode() ?? 0;
        }
    }
}
