/*
 * Checks whether a parent XML node holds a node matching a string, logging through the given
 * logger, and reads a file's text asynchronously.
 */
using RalbeTia;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.Data.Xml.Dom;


namespace PelbeVex.Interfaces;

public interface IXmlUtility
{
    bool CheckNodePresent(IXmlNode parentNode, string checkString, IPSALogger log);
    Task<string> ReadFileAsync(string filePath);
}
