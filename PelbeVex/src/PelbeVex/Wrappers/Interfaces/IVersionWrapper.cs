/*
 * Parses a Version from text, taking a second Version argument, defver, that defaults to null.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface IVersionWrapper
    {
        Version TryParse(string input, Version defver = null);
    }
}
