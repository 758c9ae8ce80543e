/*
 * Has one call that asks the current application to exit.
 */
using System.Runtime.Versioning;

namespace PelbeVex.Wrappers.Interfaces;

public interface ICurrentApplicationWrapper
{
    void Exit();
}
