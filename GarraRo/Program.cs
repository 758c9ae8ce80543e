using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;

namespace GarraRo
{
    public static class Program
    {
        /// <summary>
        /// Starts the XAML application on this thread with its dispatcher queue as synchronization
        /// context, and creates the App.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            WinRT.ComWrappersSupport.InitializeComWrappers();
            Application.Start(p =>
            {
                SynchronizationContext.SetSynchronizationContext(new DispatcherQueueSynchronizationContext(DispatcherQueue.GetForCurrentThread()));
                new App();
            });
        }
    }
}
