/*
 * Shows a toast notification from an XML payload string by parsing it into an XML document,
 * wrapping it in a ToastNotification and passing it to a new notifier.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;

namespace PelbeVex.Wrappers
{
    public class ToastLoaderWrapper : IToastLoaderWrapper
    {
        public void Show(string toastXml)
        {
            XmlDocument xml = new XmlDocument();
            // Malformed XML throws here, before any notification is created or shown.
            xml.LoadXml(toastXml);
            ToastNotification toast = new ToastNotification(xml);
            ToastNotificationManager.CreateToastNotifier().Show(toast);
        }
    }
}
