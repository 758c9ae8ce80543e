using System.Diagnostics;

namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities
{
    /// <summary>
    /// Opens a link in the default browser.
    /// </summary>
    public class OpenNavigationCommand
    {
        public void DoDisplayUrl(object url)
        {
            Process.Start(new ProcessStartInfo(url.ToString()) { UseShellExecute = true });
        }
    }
}
