/*
 * Has one call that returns the wrapped item's XML as a string.
 */
namespace PelbeVex.Wrappers.Interfaces;

public interface IPTParamInitWrapper
{
    string GetXml();
}
