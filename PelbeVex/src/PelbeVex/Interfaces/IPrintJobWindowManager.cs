/*
 * Has one method that hands a window wrapper to the manager.
 */
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Interfaces;

public interface IPrintJobWindowManager
{
    void AddWindow(ICurrentWindowWrapper window);
}
