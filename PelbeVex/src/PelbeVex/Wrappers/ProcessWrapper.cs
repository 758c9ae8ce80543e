/*
 * Puts System.Diagnostics.Process behind wrapper interfaces and checks every Start against an
 * allowlist. ProcessStaticWrapper looks up running processes by name and wraps each one;
 * ProcessWrapper derives from it, so an instance also offers that lookup. Start first runs
 * ValidateStartInfo against the current StartInfo, so StartInfo must be fully set before Start.
 * Only a listed URI scheme, or an absolute path to a listed executable name, reaches
 * Process.Start.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;

namespace PelbeVex.Wrappers
{
    public class ProcessStaticWrapper : IProcessStaticWrapper
    {
        public IProcessWrapper[] GetProcessesByName(string processName)
        {
            // Wraps each match in its own ProcessWrapper, which owns that Process and releases it
            // on Dispose. An empty array comes back when no process has that name.
            var result = Process.GetProcessesByName(processName).Select(p => new ProcessWrapper(p)).ToArray();
            return result;
        }
    }

    public class ProcessWrapper : ProcessStaticWrapper, IProcessWrapper
    {
        private readonly Process _process;
        private bool _disposed;

        /// <summary>
        /// Exact file names, compared without case, that Start accepts after the directory part is
        /// stripped.
        /// </summary>
        private static readonly HashSet<string> AllowedExecutables = new(StringComparer.OrdinalIgnoreCase)
        {
            "reg.exe",
            "FullTrustApp.exe"
        };

        /// <summary>
        /// File names that begin with any of these prefixes, ignoring case, are also accepted.
        /// </summary>
        private static readonly HashSet<string> AllowedExecutablePrefixes = new(StringComparer.OrdinalIgnoreCase)
        {
            "HPClick-Setup-"
        };

        private static readonly HashSet<string> AllowedProtocols = new(StringComparer.OrdinalIgnoreCase)
        {
            "hppreview"
        };

        /// <summary>
        /// Handlers attach to the inner Process directly, and Process raises Exited only when
        /// EnableRaisingEvents is true.
        /// </summary>
        public event EventHandler Exited
        {
            add { _process.Exited += value; }
            remove { _process.Exited -= value; }
        }

        public ProcessWrapper()
        {
            _process = new Process();
        }
        public ProcessWrapper(Process process)
        {
            _process = process ?? throw new ArgumentNullException(nameof(process));
        }

        public ProcessStartInfo StartInfo
        {
            get => _process.StartInfo;
            set => _process.StartInfo = value;
        }

        public bool EnableRaisingEvents
        {
            get => _process.EnableRaisingEvents;
            set => _process.EnableRaisingEvents = value;
        }

        public int ExitCode => _process.ExitCode;

        public bool Start()
        {
            ValidateStartInfo(_process.StartInfo);
            return _process.Start();
        }

        public void Kill()
        {
            _process.Kill();
        }

        public void WaitForExit(int milliseconds = 0)
        {
            // Zero means wait with no time limit, so this method offers no way to ask for a
            // zero-length check.
            if (milliseconds == 0)
                _process.WaitForExit();
            else
                _process.WaitForExit(milliseconds);
        }

        public static explicit operator ProcessWrapper?(Process? process)
        {
            return process != null ? new ProcessWrapper(process) : null;
        }

        private static void ValidateStartInfo(ProcessStartInfo startInfo)
        {
            if (startInfo == null)
                throw new ArgumentNullException(nameof(startInfo));

            // URI protocol launch (e.g. hppreview:)
            if (Uri.TryCreate(startInfo.FileName, UriKind.Absolute, out var uri) && !uri.IsFile)
            {
                // Reached only for absolute URIs whose scheme is not file. A drive path such as
                // C:\Windows\System32\reg.exe parses as a file URI and falls through to the name
                // checks, and so does a bare name such as reg.exe, which is not an absolute URI.
                if (!AllowedProtocols.Contains(uri.Scheme))
                    throw new InvalidOperationException($"Protocol '{uri.Scheme}' is not permitted.");
                return;
            }

            var fileName = Path.GetFileName(startInfo.FileName);

            if (!AllowedExecutables.Contains(fileName) && !IsAllowedByPrefix(fileName))
                throw new InvalidOperationException($"Execution of '{fileName}' is not permitted.");

            // The name check comes first, so a relative path with an allowed name, such as reg.exe
            // alone, passes that check but is rejected here.
            if (!Path.IsPathRooted(startInfo.FileName))
                throw new InvalidOperationException("Process FileName must be an absolute path.");

            // Any ".." in the full path is rejected, even one inside a single folder name such as
            // a..b.
            if (startInfo.FileName.Contains(".."))
                throw new InvalidOperationException("Path traversal detected in FileName.");
        }

        private static bool IsAllowedByPrefix(string fileName)
        {
            foreach (var prefix in AllowedExecutablePrefixes)
                if (fileName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        public void Dispose()
        {
            // Repeat calls do nothing. Disposing releases the Process object but does not stop the
            // process it refers to.
            if (_disposed) return;
            _process?.Dispose();
            _disposed = true;
        }
    }
}
