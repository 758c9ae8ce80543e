using System;

namespace IXVEVO.PSA.PSALib.Utilities
{
    /// <summary>
    /// String helpers for the survey date file, which holds the DateTime ticks of the last survey.
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// Replaces stored ticks with the milliseconds elapsed since then; any other text is left as it is.
        /// </summary>
        public static void GetMillisecondsDifferenceFromNow(ref string ticks)
        {
            if (long.TryParse(ticks, out long value))
            {
                ticks = (DateTime.Now - new DateTime(value)).TotalMilliseconds.ToString();
            }
        }

        public static bool IsStringDouble(string s)
        {
            return double.TryParse(s, out _);
        }
    }
}
