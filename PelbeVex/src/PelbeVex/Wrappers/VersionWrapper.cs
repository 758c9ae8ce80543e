/*
 * Parses a version string and falls back to a default supplied by the caller instead of throwing.
 */
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class VersionWrapper : IVersionWrapper
    {
        public Version? TryParse(string input, Version? defver = null)
        {
            // "1.2.3" yields version 1.2.3, while "abc", "1" or null yield defver, which is null
            // when omitted.
            if (!Version.TryParse(input, out Version? ret))
            {
                return defver;
            }
            return ret;
        }
    }
}
