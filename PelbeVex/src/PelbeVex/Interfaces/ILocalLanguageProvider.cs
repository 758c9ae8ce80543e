/*
 * Has a single call that returns the local language as a string.
 */
namespace PelbeVex.Interfaces;

public interface ILocalLanguageProvider
{
    string GetLocalLanguage();
}
