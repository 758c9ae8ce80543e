/*
 * Returns the location of the executing assembly as a string.
 */
using System.Runtime.Versioning;

namespace PelbeVex.Wrappers.Interfaces;

public interface IAssemblyWrapper
{
    string GetExecutingAssemblyLocation();
}
