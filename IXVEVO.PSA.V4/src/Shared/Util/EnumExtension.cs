using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;

namespace IXVEVO.PSA.V4.Shared.Util
{
    /// <summary>
    /// Text-to-enum conversion; the null and blank check goes through the injected string wrapper.
    /// </summary>
    public class EnumExtension : IEnumExtension
    {
        readonly IStringWrapper _string;


        public EnumExtension(IStringWrapper s)
        {
            _string = s;
        }

        /// <summary>
        /// Converts the string representation of an enum in general to its enum equivalent.
        /// A parameter specifies whether the operation is case-insensitive.
        /// </summary>
        public T ParseEnum<T>(string value, bool ignoreCase = true)
        {
            // Enum.Parse throws on null, on empty text and on names it does not know. A numeric
            // string is accepted even if no member has that value.
            return (T)Enum.Parse(typeof(T), value, ignoreCase);
        }

        /// <summary>
        /// Converts the string representation of an enum in general to its enum equivalent, or returns the default value if the string is null, empty or white space.
        /// </summary>
        public T ParseEnumOrDefault<T>(string value, T defaultValue)
        {
            // Only null, empty or whitespace text returns the default. Any other unknown name
            // still throws.
            if (!_string.IsNullOrWhiteSpace(value))
            {
                return (T)Enum.Parse(typeof(T), value, true);
            }
            else
            {
                return defaultValue;
            }
        }
    }
}
