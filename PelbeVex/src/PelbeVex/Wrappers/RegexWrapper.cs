/*
 * Forwards to the static Regex methods behind IRegexWrapper and picks an overload from the
 * optional arguments. A default TimeSpan is zero, which these methods take as "no timeout given".
 * For that case they call an overload without a timeout, so the Regex default timeout applies.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Text.RegularExpressions;

namespace PelbeVex.Wrappers
{
    public class RegexWrapper : IRegexWrapper
    {
        public string Replace(string input, string pattern, string replacement, RegexOptions options = RegexOptions.None, TimeSpan matchTimeout = default)
        {
            // Example: passing TimeSpan.FromSeconds(1) calls the five-argument Replace with that
            // limit, while leaving it out calls the four-argument Replace, which still takes the
            // options.
            return matchTimeout != default ? Regex.Replace(input, pattern, replacement, options, matchTimeout) : Regex.Replace(input, pattern, replacement, options);
        }

        public string Replace(string input, string pattern, MatchEvaluator evaluator, RegexOptions options = RegexOptions.None, TimeSpan matchTimeout = default)
        {
            return matchTimeout != default && options != RegexOptions.None ? Regex.Replace(input, pattern, evaluator, options, matchTimeout) : options != RegexOptions.None ? Regex.Replace(input, pattern, evaluator, options) : Regex.Replace(input, pattern, evaluator);
        }

        public bool IsMatch(string input, string pattern, RegexOptions options = RegexOptions.None, TimeSpan matchTimeout = default)
        {
            // The options are passed on both branches, including RegexOptions.None, so only the
            // timeout decides which overload runs.
            return matchTimeout != default ? Regex.IsMatch(input, pattern, options, matchTimeout) : Regex.IsMatch(input, pattern, options);
        }


        public string Escape(string str)
        {
            // Escapes metacharacters such as . * ( and white space, so a literal string can be
            // placed inside a pattern and match only itself.
            return Regex.Escape(str);
        }

        public Match Match(string input, string pattern, RegexOptions options = RegexOptions.None, TimeSpan matchTimeout = default)
        {
            return matchTimeout != default && options != RegexOptions.None ? Regex.Match(input, pattern, options, matchTimeout) : options != RegexOptions.None ? Regex.Match(input, pattern, options) : Regex.Match(input, pattern);
        }

        public MatchCollection Matches(string input, string pattern, RegexOptions options = RegexOptions.None, TimeSpan matchTimeout = default)
        {
            return matchTimeout != default && options != RegexOptions.None ? Regex.Matches(input, pattern, options, matchTimeout) : options != RegexOptions.None ? Regex.Matches(input, pattern, options) : Regex.Matches(input, pattern);
        }
    }
}
