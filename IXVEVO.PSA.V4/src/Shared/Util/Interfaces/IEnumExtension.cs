/*
 * Parses enum values from strings, case-insensitively by default, or returns a given fallback
 * value.
 */
namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    public interface IEnumExtension
    {
        T ParseEnum<T>(string value, bool ignoreCase = true);
        T ParseEnumOrDefault<T>(string value, T defaultValue);
    }
}
