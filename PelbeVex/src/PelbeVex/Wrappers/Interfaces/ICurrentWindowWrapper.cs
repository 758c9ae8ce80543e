/*
 * Wraps a WinUI Window whose instance can be read or replaced. Content, activation, closing,
 * resizing, title bar extension, title, icon and the Closed event all go through the wrapper.
 */
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Windows.Foundation;
using Windows.Graphics;

namespace PelbeVex.Wrappers.Interfaces;

public interface ICurrentWindowWrapper
{
    event TypedEventHandler<object, WindowEventArgs> Closed;
    Window CurrentWindow { get; set; }
    void SetContent(UIElement element);
    UIElement GetContent();
    void Activate();
    void Close();
    void Resize(SizeInt32 size);
    AppWindow AppWindow { get; }
    WindowId Id { get; }
    bool ExtendsContentIntoTitleBar { get;  set; }
    /// <summary>
    /// A wrapped queue for posting work onto this window's UI thread, with a check of whether the
    /// caller is already on that thread.
    /// </summary>
    IDispatcherQueueWrapper DispatcherQueue { get; }

    string Title { get; set; }

    void SetIcon(string iconPath);
}
