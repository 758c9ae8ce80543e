/*
 * Returns a newly generated GUID as a string.
 */
using Windows.Security.Cryptography;

namespace PelbeVex.Wrappers.Interfaces;

public interface IGuidWrapper
{
    string GetNewGuidString();
}
