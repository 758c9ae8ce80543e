/*
 * Root contract that every XML wrapper interface here derives from: a string Data property and a
 * Parse method that takes a string.
 */
namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlWrapper
    {
        string Data { get; }

        void Parse(string dpb);
    }
}
