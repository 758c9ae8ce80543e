/*
 * Creates a new random GUID and returns it as a 36-character, hyphenated, lowercase string.
 */
using PelbeVex.Wrappers.Interfaces;
using System;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around System.Guid.cs
    /// </summary>
    public class GuidWrapper : IGuidWrapper
    {
        public string GetNewGuidString()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
