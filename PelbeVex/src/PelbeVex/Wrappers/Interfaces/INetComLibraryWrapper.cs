/*
 * Sends a named call with a string parameter to a port and returns a string.
 */
namespace PelbeVex.Wrappers.Interfaces;

public interface INetComLibraryWrapper
{
    string CallRemoteCode(ushort port, string call, string param);
}
