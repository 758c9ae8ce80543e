/*
 * Reads and sets a preview status. Both methods return strings, and the setter also takes its
 * input as a string.
 */
namespace PelbeVex.HooksService.Interfaces
{
    public interface IPreviewStatusChecker
    {
        string GetPreviewStatus();
        string SetPreviewStatus(string param);
    }
}
