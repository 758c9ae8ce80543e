/*
 * Shows a toast built from XML passed as a string.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface IToastLoaderWrapper
    {
        void Show(string xmlDocument);
    }
}
