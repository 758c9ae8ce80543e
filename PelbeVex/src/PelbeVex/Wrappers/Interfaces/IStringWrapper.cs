/*
 * Routes string operations (compare, test, format, join, split, search, replace, case changes)
 * through an interface. The target string is the first argument rather than the object the method
 * is called on.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface IStringWrapper
    {
        /// <summary>
        /// Every optional StringComparison in this interface defaults to CurrentCulture, which is
        /// case-sensitive, so ordinal or ignore-case matching needs an explicit value; for example,
        /// "a" and "A" compare unequal when the argument is omitted.
        /// </summary>
        int Compare(string value1, string value2, StringComparison comparison = StringComparison.CurrentCulture);
        bool Equals(string value1, string value2, StringComparison comparison = StringComparison.CurrentCulture);
        string Format(string format, params object[] args);
        string Format(IFormatProvider provider, string format, params object[] args);
        bool IsNullOrEmpty(string value);
        bool IsNullOrWhiteSpace(string value);
        string Join(string separator, params string[] values);
        /// <summary>
        /// This Join takes startIndex and count, so only that slice of the array is joined.
        /// </summary>
        string Join(string separator, string[] value, int startIndex, int count);
        bool Contains(string str, string substr, StringComparison comparison = StringComparison.CurrentCulture);
        string Trim(string str);
        bool StartsWith(string str, string substr, StringComparison comparison = StringComparison.CurrentCulture);
        bool EndsWith(string str, string substr, StringComparison comparison = StringComparison.CurrentCulture);
        /// <summary>
        /// length is a nullable int that is null when omitted.
        /// </summary>
        string Substring(string str, int startIndex, int? length = null);
        string Replace(string str, string oldStr, string newStr, StringComparison comparison = StringComparison.CurrentCulture);
        string Replace(string str, char oldChar, char newChar);
        string Concat(params object[] args);
        string[] Split(string str, string separator, StringSplitOptions options = StringSplitOptions.None);
        string[] Split(string str, char separator, StringSplitOptions options = StringSplitOptions.None);
        string[] Split(string str, string[] separator, StringSplitOptions options = StringSplitOptions.None);
        int IndexOf(string str, string substr, StringComparison comparisonType = StringComparison.CurrentCulture);
        char[] ToCharArray(string str);
        string ToLower(string str);
        string ToLowerInvariant(string str);
        string ToUpper(string str);

        /// <summary>
        /// This Contains overload takes a single char and has no comparison argument, unlike the
        /// string overload above.
        /// </summary>
        bool Contains(string mediaTypeLoadedValue, char colon);
    }
}
