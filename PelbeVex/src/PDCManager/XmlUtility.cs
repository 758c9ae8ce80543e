using System;
using System.IO;
using System.Threading.Tasks;
using PelbeVex.Interfaces;
using RalbeTia;
using Windows.Data.Xml.Dom;

namespace PDCManager
{
    /// <summary>
    /// XPath helpers over Windows.Data.Xml.Dom nodes.
    /// </summary>
    public class XmlUtility : IXmlUtility
    {
        /// <summary>
        /// Check if a specific node is present in XML
        /// </summary>
        /// <param name="parentNode"> XML root node </param>
        /// <param name="checkString"> Parameter to search in the node </param>
        /// <param name="log"> Log instance </param>
        /// <returns> True if it exist , else false</returns>
        public bool CheckNodePresent(IXmlNode parentNode, string checkString, IPSALogger log)
        {
            // If any input null , return false
            if (parentNode == null || string.IsNullOrEmpty(checkString))
            {
                return false;
            }

            // Initialise to true to showcase the feature is supported
            bool bRetVal = true;
            // Only the leading prefix picks a namespace declaration, so a path mixing prefixes
            // binds only the first one. Any other prefix, or none, is queried without namespace
            // bindings.
            string nsString = string.Empty;
            if (checkString.StartsWith("psk:"))
            {
                nsString = "xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"";
            }
            else if (checkString.StartsWith("psk12:"))
            {
                nsString = "xmlns:psk12=\"http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12\"";
            }
            else if (checkString.StartsWith("ns0000:"))
            {
                // ns0000 and ipp declare the same URI, so either prefix reaches the same keywords.
                nsString = "xmlns:ns0000=\"http://schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp\"";
            }
            else if (checkString.StartsWith("ipp:"))
            {
                nsString = "xmlns:ipp=\"http://schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp\"";
            }
            else if (checkString.StartsWith("hp:"))
            {
                nsString = "xmlns:hp=\"http://schemas.hp.com/ptpc/2006/1\"";
            }
            // XPath or namespace errors are logged, if a logger is given, and reported as "not
            // present". They never reach the caller.
            try
            {
                IXmlNode node = string.IsNullOrEmpty(nsString)
                    ? parentNode.SelectSingleNode(checkString)
                    : parentNode.SelectSingleNodeNS(checkString, nsString);
                if (node == null)
                {
                    bRetVal = false;
                }
            }
            catch (Exception ex)
            {
                log?.E(() => ex.Message, () => ex);
                return false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Read XML contents
        /// </summary>
        /// <param name="filePath"> XML file path </param>
        /// <returns> XML contents </returns>
        public async Task<string> ReadFileAsync(string filePath)
        {
            // Reads the whole file as text. The reader detects a BOM and otherwise uses UTF-8. A
            // missing file or a null path throws to the caller.
            string xmlData = null;
            StreamReader fileStream = null;
            try
            {
                using (fileStream = new StreamReader(filePath))
                {
                    xmlData = await fileStream.ReadToEndAsync();
                }
            }
            finally
            {
                fileStream = null;
            }

            return xmlData;
        }
    }
}
