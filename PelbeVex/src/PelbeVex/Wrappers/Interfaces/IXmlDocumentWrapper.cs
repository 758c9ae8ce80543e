/*
 * Loads a WinRT XmlDocument from a storage file asynchronously, with optional load settings that
 * default to null.
 */
using Windows.Data.Xml.Dom;
using Windows.Foundation;
using Windows.Storage;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IXmlDocumentWrapper
    {
        IAsyncOperation<XmlDocument> LoadFromFileAsync(Windows.Storage.IStorageFile file, XmlLoadSettings loadSettings = null);
    }
}
