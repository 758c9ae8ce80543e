/*
 * Splits JSON text into regex matches and reads a keyed value from one match.
 */
using System.Text.RegularExpressions;

namespace PelbeVex.Interfaces;

public interface IJsonHelper
{
    MatchCollection GetJsonMatchCollection(string json);
    string GetValueFromMatch(Match m, string key);
}
