/*
 * Finds an element's position in an array and rejects a null array before searching.
 */
using PelbeVex.Wrappers.Interfaces;
using System;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around System.Array.cs
    /// </summary>
    public class ArrayWrapper : IArrayWrapper
    {
        public int IndexOf<T>(T[] array, T value)
        {
            if (array == null)
            {
                throw new ArgumentNullException(nameof(array));
            }

            // Returns -1 when no element equals value.
            return Array.IndexOf(array, value);
        }
    }
}
