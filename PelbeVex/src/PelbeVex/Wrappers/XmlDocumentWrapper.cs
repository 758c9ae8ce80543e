/*
 * Starts an asynchronous XmlDocument load from a storage file through an interface.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;
using Windows.Foundation;
using Windows.Storage;

namespace PelbeVex.Wrappers
{
    public class XmlDocumentWrapper : IXmlDocumentWrapper
    {
        public IAsyncOperation<XmlDocument> LoadFromFileAsync(IStorageFile file, XmlLoadSettings loadSettings = null)
        {
            // Null settings select the overload without settings, so the platform defaults apply.
            if (loadSettings == null)
            {
                return XmlDocument.LoadFromFileAsync(file);
            }
            return XmlDocument.LoadFromFileAsync(file, loadSettings);
        }
    }
}
