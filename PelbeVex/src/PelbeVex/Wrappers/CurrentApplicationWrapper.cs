/*
 * Shuts down the running WinUI application through Application.Current.
 */
using Microsoft.UI.Xaml;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class CurrentApplicationWrapper : ICurrentApplicationWrapper
    {
        public void Exit()
        {
            Application.Current.Exit();
        }
    }
}
