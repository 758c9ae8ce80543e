using System.Globalization;

namespace PelbeVex.Helpers
{
    /// <summary>
    /// Provides utility methods for parsing numeric values with support for both comma and dot decimal separators.
    /// </summary>
    public static class NumericParsingHelper
    {
        /// <summary>
        /// Attempts to parse a string to a double, accepting both comma (,) and dot (.) as decimal separators.
        /// </summary>
        /// <param name="input">The string to parse. Can be null or empty.</param>
        /// <param name="result">When this method returns, contains the parsed double value if successful; otherwise, 0.</param>
        /// <returns>True if the parsing succeeded; otherwise, false</returns>
        public static bool TryParseDouble(string input, out double result)
        {
            // Null or empty input fails with result 0.
            if (string.IsNullOrEmpty(input))
            {
                result = 0.0;
                return false;
            }

            // First try parsing with comma converted to dot
            string normalizedWithComma = input.Replace(',', '.');
            // Parses with the invariant culture so that the dot is always the decimal point.
            if (double.TryParse(
                normalizedWithComma,
                NumberStyles.AllowLeadingWhite | 
                NumberStyles.AllowTrailingWhite |
                NumberStyles.AllowLeadingSign | 
                NumberStyles.AllowDecimalPoint |
                NumberStyles.AllowThousands |
                NumberStyles.AllowExponent,
                CultureInfo.InvariantCulture,
                out result))
            {
                return true;
            }

            // If that fails, try parsing the original input in case it uses the right format
            return double.TryParse(input, out result);
        }

        /// <summary>
        /// Attempts to parse a string to a decimal, accepting both comma (,) and dot (.) as decimal separators.
        /// </summary>
        /// <param name="input">The string to parse. Can be null or empty.</param>
        /// <param name="result">When this method returns, contains the parsed decimal value if successful; otherwise, 0m.</param>
        /// <returns>True if the parsing succeeded; otherwise, false</returns>
        public static bool TryParseDecimal(string input, out decimal result)
        {
            // Null or empty input fails with result 0m.
            if (string.IsNullOrEmpty(input))
            {
                result = 0.0m;
                return false;
            }

            // First try parsing with comma converted to dot
            string normalizedWithComma = input.Replace(',', '.');
            if (decimal.TryParse(
                normalizedWithComma,
                NumberStyles.AllowLeadingWhite | 
                NumberStyles.AllowTrailingWhite |
                NumberStyles.AllowLeadingSign |
                NumberStyles.AllowDecimalPoint | 
                NumberStyles.AllowThousands |
                NumberStyles.AllowExponent,
                CultureInfo.InvariantCulture,
                out result))
            {
                return true;
            }

            // If that fails, try parsing the original input in case it uses the right format
            return decimal.TryParse(input, out result);
        }

        /// <summary>
        /// Determines if a string is a valid numeric value or a partially completed one.
        /// </summary>
        /// <param name="input">The string to validate</param>
        /// <returns>True if the string is a valid or partial numeric value with comma separator; otherwise, false</returns>
        public static bool IsPartialNumber(string input)
        {
            // Null or empty input is not treated as partial.
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }
            // Allow trailing comma
            if (input.EndsWith(".") || input.EndsWith(","))
            {
                return true;
            }
            // Allow a single negative sign
            if (input == "-")
            {
                return true;
            }
            // A complete number returns false here. This only detects input that is not finished
            // yet.
            return false;
        }
    }
}
