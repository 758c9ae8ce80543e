/*
 * Performs a single check that returns a ClickVersionResult.
 */
namespace PelbeVex.HooksService.Interfaces
{
    public interface IVersionChecker
    {
        ClickVersionResult CheckVersion();
    }
}
