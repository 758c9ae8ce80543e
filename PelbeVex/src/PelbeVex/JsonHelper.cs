using System.Text.RegularExpressions;
using PelbeVex.Interfaces;

namespace PelbeVex
{
    /// <inheritdoc />
    /// <summary>
    /// JSON  Helper.
    /// </summary>
    /// <seealso cref="T:PelbeVex.Interfaces.IJsonHelper"/>
    public class JsonHelper : IJsonHelper
    {
        /// <summary>
        /// The JSON RegEx
        /// </summary>
        private readonly string jsonRegexPattern;

        /// <summary>
        /// Initializes a new instance of the <see cref="JsonHelper" /> class.
        /// </summary>
        public JsonHelper()
        {
            // Matches flat objects of "key":value pairs. Group 1 captures each key and group 2
            // each value. A value is either a bracketed array or text up to the next ',' or '}',
            // so values that contain nested objects or commas outside arrays are split wrongly.
            jsonRegexPattern =
                "{[\\b|^|\\s]*(?:\"([^\"]+)\":(\\[[^\\]]+\\]|[^,}]+),?)+[\\b|^|\\s]*}";
        }

        /// <summary>
        /// Gets the json match collection.
        /// </summary>
        /// <param name="json">The json.</param>
        /// <returns></returns>
        public MatchCollection GetJsonMatchCollection(string json)
        {
            var jsonRegex = new Regex(jsonRegexPattern);
            return jsonRegex.Matches(json);
        }

        /// <summary>
        /// Gets the value from a JSON Match by key.
        /// </summary>
        /// <param name="m">The m.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public string GetValueFromMatch(Match m, string key)
        {
            // Keys and values are captured in pairs, so the position of a key in group 1 also
            // indexes its value in group 2.
            var captures = m.Groups[1].Captures.OfType<Capture>();
            var cap = captures.FirstOrDefault(c => c.Value == key);
            // If the key is missing, cap is null and index becomes -1, so Captures[-1] throws.
            // Callers must pass a key that is present. Quotes are stripped from the returned
            // value.
            int index = Array.IndexOf(captures.ToArray(), cap);
            return m.Groups[2].Captures[index].Value.Replace("\"", "");
        }
    }
}
