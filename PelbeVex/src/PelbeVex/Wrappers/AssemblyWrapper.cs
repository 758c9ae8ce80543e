/*
 * Reports the file path of the assembly that defines the runtime type of this wrapper.
 */
using System.Reflection;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class AssemblyWrapper : IAssemblyWrapper
    {
        public string GetExecutingAssemblyLocation()
        {
            return GetType().Assembly.Location;
        }
    }
}
