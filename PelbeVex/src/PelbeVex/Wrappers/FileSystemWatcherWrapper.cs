/*
 * Owns a FileSystemWatcher that it creates itself and exposes its path, filters, on/off switch and
 * its change, create and delete events. Handlers added here are attached directly to that watcher.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.IO;

namespace PelbeVex.Wrappers
{
    public class FileSystemWatcherWrapper : IFileSystemWatcher, IDisposable
    {
        private readonly FileSystemWatcher _watcher;

        public FileSystemWatcherWrapper()
        {
            _watcher = new FileSystemWatcher();
        }

        /// <summary>
        /// Setting a directory that does not exist throws ArgumentException.
        /// </summary>
        public string Path { get => _watcher.Path; set => _watcher.Path = value; }
        public NotifyFilters NotifyFilter { get => _watcher.NotifyFilter; set => _watcher.NotifyFilter = value; }
        /// <summary>
        /// No events are raised until this is set to true.
        /// </summary>
        public bool EnableRaisingEvents { get => _watcher.EnableRaisingEvents; set => _watcher.EnableRaisingEvents = value; }

        public event FileSystemEventHandler Changed
        {
            add { _watcher.Changed += value; }
            remove { _watcher.Changed -= value; }
        }

        public event FileSystemEventHandler Created
        {
            add { _watcher.Created += value; }
            remove { _watcher.Created -= value; }
        }

        public event FileSystemEventHandler Deleted
        {
            add { _watcher.Deleted += value; }
            remove { _watcher.Deleted -= value; }
        }

        public void Dispose()
        {
            // Releases the watcher, after which its events no longer arrive.
            _watcher?.Dispose();
        }
    }
}
