/*
 * Reads the current process id and the title of its main window.
 */
namespace PelbeVex.Wrappers.Interfaces;

public interface ICurrentProcessWrapper
{
    int GetCurrentProcessId();
    string GetMainWindowTitle();
}
