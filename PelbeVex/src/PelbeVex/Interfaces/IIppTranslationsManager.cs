/*
 * Takes a map of names to Uris in Initialize, then returns IPP translations by key.
 */
namespace PelbeVex.Interfaces;

public interface IIppTranslationsManager
{
    void Initialize(Dictionary<string, Uri> ippStringsLocalizationList);
    string GetIppTranslation(string key);
}
