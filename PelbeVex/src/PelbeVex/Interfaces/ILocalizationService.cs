/*
 * Looks up strings by key, with a separate parameterless Initialize step.
 */
namespace PelbeVex.Interfaces;

public interface ILocalizationService
{
    void Initialize();
    string GetString(string key);
}
