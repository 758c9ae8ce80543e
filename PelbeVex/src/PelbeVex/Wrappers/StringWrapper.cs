/*
 * Instance wrappers over .NET string operations, each forwarding to the matching static or
 * instance method. Most instance-style members accept a null `str` and return null or false
 * instead of throwing. `IndexOf` and `ToCharArray` have no such guard, so they need a non-null
 * `str`. Comparison defaults are `CurrentCulture`, not ordinal.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Linq;

namespace PelbeVex.Wrappers
{
    public class StringWrapper : IStringWrapper
    {
        public string Format(string format, params object[] args)
        {
            return string.Format(format, args);
        }

        public string Format(IFormatProvider provider, string format, params object[] args)
        {
            return string.Format(provider, format, args);
        }
        public bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public bool IsNullOrWhiteSpace(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public string Join(string separator, params string[] values)
        {
            return string.Join(separator, values);
        }

        /// <summary>
        /// Joins only `count` elements starting at `startIndex`. For example, `("-", ["a","b","c"],
        /// 1, 2)` gives "b-c".
        /// </summary>
        public string Join(string separator, string[] value, int startIndex, int count)
        {
            return string.Join(separator, value, startIndex, count);
        }

        /// <summary>
        /// Culture-sensitive by default, so results can differ from an ordinal comparison. A null
        /// argument sorts before any string.
        /// </summary>
        public int Compare(string value1, string value2, StringComparison comparison = StringComparison.CurrentCulture)
        {
            return string.Compare(value1, value2, comparison);
        }

        public bool Equals(string value1, string value2, StringComparison comparison = StringComparison.CurrentCulture)
        {
            return string.Equals(value1, value2, comparison);
        }

        public bool Contains(string str, string substr, StringComparison comparison = StringComparison.CurrentCulture)
        {
            // A null `str` gives false, but a null `substr` still reaches `string.Contains` and
            // throws.
            return str?.Contains(substr, comparison) ?? false;
        }

        public string Trim(string str)
        {
            return str?.Trim();
        }

        public bool StartsWith(string str, string substr, StringComparison comparison = StringComparison.CurrentCulture)
        {
            return str?.StartsWith(substr, comparison) ?? false;
        }

        public bool EndsWith(string str, string substr, StringComparison comparison = StringComparison.CurrentCulture)
        {
            return str?.EndsWith(substr, comparison) ?? false;
        }

        public string Substring(string str, int startIndex, int? length = null)
        {
            // A null `length` takes the rest of the string. For example, `("printer", 2)` gives
            // "inter", and `("printer", 2, 3)` gives "int".
            return length.HasValue ? str?.Substring(startIndex, length.Value) : str?.Substring(startIndex);
        }

        public string Replace(string str, string oldStr, string newStr, StringComparison comparison = StringComparison.CurrentCulture)
        {
            // Matches `oldStr` using the given comparison, which is culture-aware by default.
            return str?.Replace(oldStr, newStr, comparison);
        }

        public string Replace(string str, char oldChar, char newChar)
        {
            return str?.Replace(oldChar, newChar);
        }

        public string Concat(params object[] args)
        {
            return string.Concat(args);
        }

        public string[] Split(string str, string separator, StringSplitOptions options = StringSplitOptions.None)
        {
            // A null `str` returns a null array rather than an empty one, so callers must check
            // before iterating.
            return str?.Split(separator, options);
        }

        public string[] Split(string str, char separator, StringSplitOptions options = StringSplitOptions.None)
        {
            return str?.Split(separator, options);
        }

        public string[] Split(string str, string[] separator, StringSplitOptions options = StringSplitOptions.None)
        {
            return str?.Split(separator, options);
        }

        /// <summary>
        /// Returns -1 when `substr` is not found, and throws on a null `str`.
        /// </summary>
        public int IndexOf(string str, string substr, StringComparison comparisonType = StringComparison.CurrentCulture)
        {
            return str.IndexOf(substr, comparisonType);
        }

        public char[] ToCharArray(string str)
        {
            return str.ToCharArray();
        }

        public string ToLower(string str)
        {
            // Lowercases using the current culture; `ToLowerInvariant` below gives
            // culture-independent results.
            return str?.ToLower();
        }

        public string ToLowerInvariant(string str)
        {
            return str?.ToLowerInvariant();
        }

        public string ToUpper(string str)
        {
            return str?.ToUpper();
        }

        public bool Contains(string str, char substr)
        {
            return str?.Contains(substr) ?? false;
        }
    }
}
