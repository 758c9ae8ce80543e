/*
 * Wraps one WinUI window, taken from Window.Current or from the caller, and forwards content,
 * activation, sizing, title, icon and close events to it or to its AppWindow. Only CurrentWindow
 * creates a window when the field is null; every other member uses the field as it is.
 */
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Windowing;
using PelbeVex.Wrappers.Interfaces;
using Windows.Foundation;
using Windows.Graphics;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around Microsoft.UI.Xaml.Window.  This class creates
    /// a Microsoft.UI.Xaml.Window if one is not passed to the contructor.
    /// </summary>
    public class CurrentWindowWrapper : ICurrentWindowWrapper
    {
        /// <summary>
        /// Shared by all members, and replaced by the CurrentWindow setter or by CreateWindow.
        /// </summary>
        private Window _currentWindow;
        public CurrentWindowWrapper()
        {
            // Window.Current may be null here, which leaves window creation to the first read of
            // CurrentWindow.
            _currentWindow = Window.Current;
        }

        public CurrentWindowWrapper(Window currentWindow)
        {
            _currentWindow = currentWindow;
        }

        public event TypedEventHandler<object, WindowEventArgs> Closed
        {
            add { _currentWindow.Closed += value; }
            remove { _currentWindow.Closed -= value; }
        }

        /// <summary>
        /// Reading this while the field is null creates a new window and stores it, so later reads
        /// and all other members use that window.
        /// </summary>
        public Window CurrentWindow { get => _currentWindow ?? CreateWindow(); set => _currentWindow = value; }

        private Window CreateWindow()
        {
            _currentWindow = new Window();
            return _currentWindow;
        }

        public void SetContent(UIElement element)
        {
            _currentWindow.Content = element;
        }

        public UIElement GetContent()
        {
            return _currentWindow.Content;
        }

        public void Activate()
        {
            _currentWindow.Activate();
        }

        public void Close()
        {
            _currentWindow.Close();
        }

        public void Resize(SizeInt32 size)
        {
            _currentWindow.AppWindow.Resize(size);
        }

        public AppWindow AppWindow => _currentWindow.AppWindow;

        public bool ExtendsContentIntoTitleBar 
        {
            get => _currentWindow.ExtendsContentIntoTitleBar;
            set => _currentWindow.ExtendsContentIntoTitleBar = value; 
        }

        /// <summary>
        /// Builds a new wrapper on each read, and each of those wrappers holds the same underlying
        /// queue.
        /// </summary>
        public IDispatcherQueueWrapper DispatcherQueue => new DispatcherQueueWrapper(_currentWindow.DispatcherQueue);

        public string Title
        {
            get => _currentWindow.AppWindow.Title;
            set => _currentWindow.AppWindow.Title = value;
        }

        public WindowId Id => _currentWindow.AppWindow.Id;

        public void SetIcon(string iconPath)
        {
            _currentWindow.AppWindow.SetIcon(iconPath);
        }
    }
}
