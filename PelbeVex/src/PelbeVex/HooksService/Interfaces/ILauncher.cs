/*
 * Launches with a string parameter through a supplied process wrapper and reports success as a
 * bool.
 */
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.HooksService.Interfaces
{
    public interface ILauncher
    {
        public bool LaunchWithParam(string param, IProcessWrapper process);
    }
}
