/*
 * Disposable watcher over a folder path; NotifyFilter selects which changes count,
 * EnableRaisingEvents turns reporting on or off, and Changed, Created and Deleted carry the
 * events.
 */
using System;
using System.IO;

namespace PelbeVex.Wrappers.Interfaces;

public interface IFileSystemWatcher : IDisposable
{
    // Properties
    string Path { get; set; }
    NotifyFilters NotifyFilter { get; set; }
    bool EnableRaisingEvents { get; set; }

    // Events
    event FileSystemEventHandler Changed;
    event FileSystemEventHandler Created;
    event FileSystemEventHandler Deleted;
}
