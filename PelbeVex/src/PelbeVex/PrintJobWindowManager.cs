/*
 * Keeps the open windows by id and exits the application when a close leaves none tracked.
 * AddWindow registers a window and hooks its Closed event. Adding a window whose id is already
 * tracked replaces the entry but subscribes another handler.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml;

using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;

namespace PelbeVex
{
    public class PrintJobWindowManager : IPrintJobWindowManager
    {
        private readonly ICurrentApplicationWrapper _app;
        private readonly Dictionary<WindowId, ICurrentWindowWrapper> _windows = new Dictionary<WindowId, ICurrentWindowWrapper>();

        public PrintJobWindowManager(ICurrentApplicationWrapper app)
        {
            _app = app;
        }

        public void AddWindow(ICurrentWindowWrapper window)
        {
            _windows[window.Id] = window;
            // The handler captures the id, so closing a window removes that id and then checks
            // whether any window remains.
            window.Closed += (s, e) => CloseWindow(window.Id);
        }

        private void CloseWindow(WindowId windowId)
        {
            if(_windows.TryGetValue(windowId, out var _))
            {
                _windows.Remove(windowId);
            }

            // Exit runs on any close that leaves the dictionary empty, even if that id was already
            // removed.
            if(_windows.Count == 0)
            {
                _app.Exit();
            }
        }
    }
}
