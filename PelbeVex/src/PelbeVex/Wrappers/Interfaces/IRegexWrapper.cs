/*
 * Offers regex operations that take the pattern with every call: replace by string or
 * MatchEvaluator, test, escape, a single match, or all matches.
 */
using System.Text.RegularExpressions;

namespace PelbeVex.Wrappers.Interfaces
{

    public interface IRegexWrapper
    {
        /// <summary>
        /// In every member here, an omitted options argument is RegexOptions.None and an omitted
        /// matchTimeout is default(TimeSpan), a zero-length span.
        /// </summary>
        string Replace(string input, string pattern, string replacement, RegexOptions options = RegexOptions.None, TimeSpan matchTimeout = default);
        string Replace(string input, string pattern, MatchEvaluator evaluator, RegexOptions options = RegexOptions.None, TimeSpan matchTimeout = default);
        bool IsMatch(string input, string pattern, RegexOptions options = RegexOptions.None, TimeSpan matchTimeout = default);
        string Escape(string str);
        Match Match(string input, string pattern, RegexOptions options = RegexOptions.None, TimeSpan matchTimeout = default);
        MatchCollection Matches(string input, string pattern, RegexOptions options = RegexOptions.None, TimeSpan matchTimeout = default);
    }
}
