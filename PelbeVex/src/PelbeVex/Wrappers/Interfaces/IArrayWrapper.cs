/*
 * Finds the index of a value in a generic array, behind an interface.
 */
namespace PelbeVex.Wrappers.Interfaces;

public interface IArrayWrapper
{
    int IndexOf<T>(T[] array, T value);
}
