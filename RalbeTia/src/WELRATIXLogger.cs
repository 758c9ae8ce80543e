/*
 * Writes application log lines to one Serilog file sink, gated by a level switch that starts above
 * Fatal, so nothing is written until EnableLogs(true) is called. SetLogLevel only records the
 * chosen level, which reaches the switch on the next EnableLogs(true), so callers set the level
 * first and then enable. Each logging method puts the process id in front of the message, runs it
 * through Sanitize and forwards it to the matching Serilog level. Overloads taking only an
 * Exception log just its message, while the message-plus-exception overloads attach the exception
 * so the output template prints it.
 */
using Serilog;
using Serilog.Core;
using Serilog.Events;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.IO;
using System.Text.RegularExpressions;
using Windows.Storage;
using Windows.Foundation.Metadata;

namespace RalbeTia
{
    public interface IPSALogger
    {
        public string LogDirectory { get;}
        public string TempDirectory { get;}
        bool IsLogEnabled {get;}

        void EnableLogs(bool enable);
        void SetLogLevel(string level);

        void D(Exception err);

        void D(string format, params object[] args);

        void D(string msg, Exception exception);

        void D(string msg);

        void E(Exception err);

        void E(string format, params object[] args);

        void E(string msg, Exception exception);

        void E(string msg);

        void F(Exception err);

        void F(string format, params object[] args);
 
        void F(string msg, Exception exception);

        void F(string msg);

        void I(Exception err);

        void I(string format, params object[] args);

        void I(string msg);

        /// <summary>
        /// The delegate overloads take the message and exception as functions, but the
        /// implementation calls both right away.
        /// </summary>
        void E(Func<string> getMsg, Func<Exception> exception);

        void E(Func<Exception> exception);

        void I(Func<string> getMsg);

        void I(string msg, Exception exception);

        void W(string format, params object[] args);

        void W(string msg, Exception exception);

        void W(string msg);

        void WriteCurrentFuntionName();
    }

    public sealed class WELRATIXLogger : IPSALogger
    {
        /// <summary>
        /// Read on every access, so LogDirectory and the constructor query ApplicationData again
        /// each time.
        /// </summary>
        string _localAppDataFolder => ApplicationData.Current.LocalFolder.Path;
        Serilog.ILogger _log;
        Serilog.Core.LoggingLevelSwitch _levelSwitch;
        /// <summary>
        /// Returns the app's local folder when it exists and otherwise the system temp path.
        /// </summary>
        public string LogDirectory
        {
            get
            {
                if (!Directory.Exists(_localAppDataFolder))
                {
                    return Path.GetTempPath();
                }
                else
                {
                    return _localAppDataFolder;
                }
            }
        }

        public string TempDirectory
        {
            get
            {
                return Path.GetTempPath();
            }
        }

        string _processID = string.Empty;
        Serilog.Events.LogEventLevel _logLevel = Serilog.Events.LogEventLevel.Information;
        /// <summary>
        /// One step above Fatal, the highest Serilog level, so a switch set to this value lets no
        /// event through; SetLogLevel also falls back to it for unknown names.
        /// </summary>
        private readonly Serilog.Events.LogEventLevel _noLog = Serilog.Events.LogEventLevel.Fatal + 1;

        public WELRATIXLogger(String logFileName = "WELRATIX")
        {
            // The switch starts closed, so the logger stays silent until EnableLogs(true).
            _levelSwitch = new Serilog.Core.LoggingLevelSwitch(_noLog);

            // LogDirectory falls back to the temp path when the local folder is missing, so this
            // branch can only ever create the temp path.
            if (!Directory.Exists(LogDirectory))
            {
                Directory.CreateDirectory(LogDirectory);
            }

            if (!Directory.Exists(TempDirectory))
            {
                Directory.CreateDirectory(TempDirectory);
            }

            // With the default name this is WELRATIX.log.txt inside LogDirectory.
            var logFile = Path.Combine(LogDirectory, $"{logFileName}.log.txt");
            // Positional file-sink arguments: the sink accepts every level and leaves filtering to
            // the switch, a timestamped template, a 67108864-byte (64 MiB) size limit, shared
            // access, no time-based rolling, rolling to a new file once the limit is hit, and at
            // most 31 files kept.
            _log = new Serilog.LoggerConfiguration()
               .MinimumLevel.ControlledBy(_levelSwitch)
               .WriteTo.File(logFile, Serilog.Events.LogEventLevel.Verbose, "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}", null, 67108864, null, false, true, null, Serilog.RollingInterval.Infinite, true, 31)
               .CreateLogger();
            // Built once; for example, process 4321 gives the prefix "[4321] " on every line.
            _processID = $"[{System.Diagnostics.Process.GetCurrentProcess().Id.ToString()}] ";
        }

        /// <summary>
        /// Copies the last level from SetLogLevel into the switch, or closes it; a later
        /// SetLogLevel call changes nothing until EnableLogs(true) runs again.
        /// </summary>
        public void EnableLogs(bool enable)
        {
            _levelSwitch.MinimumLevel = enable ? _logLevel : _noLog;
        }

        /// <summary>
        /// Matches exact lowercase names only; any other value, including "Debug" or null, selects
        /// _noLog, so enabling afterwards writes nothing.
        /// </summary>
        public void SetLogLevel(string level)
        {
            switch (level)
            {
                case "debug": _logLevel = Serilog.Events.LogEventLevel.Debug; break;
                case "information": _logLevel = Serilog.Events.LogEventLevel.Information; break;
                case "warning": _logLevel = Serilog.Events.LogEventLevel.Warning; break;
                case "error": _logLevel = Serilog.Events.LogEventLevel.Error; break;
                case "fatal": _logLevel = Serilog.Events.LogEventLevel.Fatal; break;
                default: _logLevel = _noLog; break;
            }
        }

        /// <summary>
        /// Logs only err.Message and no stack trace; a null err yields just the process prefix.
        /// </summary>
        public void D(Exception err)
        {
            _log.Debug(Sanitize($"{_processID}{err?.Message}"));
        }

        /// <summary>
        /// DefaultOverload tells Windows Runtime callers which of the two-parameter D methods to
        /// use.
        /// </summary>
        [DefaultOverload]
        public void D(string format, params object[] args)
        {           
            // string.Format runs before Serilog checks the level, so formatting is done even when
            // Debug is off, and a null format throws ArgumentNullException.
            _log.Debug(Sanitize($"{_processID}{string.Format(format, args)}"));
        }

        public void D(string msg, Exception exception)
        {
            // The level check skips building the prefixed, sanitized string when Debug is filtered
            // out.
            if (_log.IsEnabled(LogEventLevel.Debug))
            {
                if (exception != null)
                {
                    // Only the message is sanitized; the exception, newlines included, is written
                    // by the {Exception} part of the template.
                    _log.Debug(exception, Sanitize($"{_processID}{msg}"));
                }
                else
                {
                    _log.Debug(Sanitize($"{_processID}{msg}"));
                }
            }
        }

        [DefaultOverload]
        public void D(string msg)
        {
            _log.Debug(Sanitize($"{_processID}{msg}"));
        }

        public void E(Exception err)
        {
            _log.Error(Sanitize($"{_processID}{err?.Message}"));
        }

        [DefaultOverload]
        public void E(string format, params object[] args)
        {
            _log.Error(Sanitize($"{_processID}{string.Format(format, args)}"));
        }

        public void E(string msg, Exception exception)
        {
            _ = string.IsNullOrEmpty(msg);
            if (_log.IsEnabled(LogEventLevel.Error))
            {
                if (exception != null)
                {
                    _log.Error(exception, Sanitize($"{_processID}{msg}"));
                }
                else
                {
                    _log.Error(Sanitize($"{_processID}{msg}"));
                }
            }
        }

        [DefaultOverload]
        public void E(string msg)
        {
            _ = string.IsNullOrEmpty(msg);
            if (_log.IsEnabled(LogEventLevel.Error))
            {
                _log.Error(Sanitize($"{_processID}{msg}"));
            }
        }

        public void F(Exception err)
        {
            _log.Fatal(Sanitize($"{_processID}{err?.Message}"));
        }

        [DefaultOverload]
        public void F(string format, params object[] args)
        {
            _log.Fatal(Sanitize($"{_processID}{string.Format(format, args)}"));
        }
 
        public void F(string msg, Exception exception)
        {
            if (_log.IsEnabled(LogEventLevel.Fatal))
            {
                if (exception != null)
                {
                    _log.Fatal(exception, Sanitize($"{_processID}{msg}"));
                }
                else
                {
                    _log.Fatal(Sanitize($"{_processID}{msg}"));
                }
            }
        }

        [DefaultOverload]
        public void F(string msg)
        {            
            _log.Fatal(Sanitize($"{_processID}{msg}"));
        }

        public void I(Exception err)
        {
            _log.Information(Sanitize($"{_processID}{err?.Message}"));
        }

        [DefaultOverload]
        public void I(string format, params object[] args)
        {
            _log.Information(Sanitize($"{_processID}{string.Format(format, args)}"));
        }

        [DefaultOverload]
        public void I(string msg)
        {
            _log.Information(Sanitize($"{_processID}{msg}"));
        }

        /// <summary>
        /// Both delegates run before any level check, so their work happens even when Error is
        /// disabled; the results then go through the string-plus-exception overload.
        /// </summary>
        public void E(Func<string> getMsg, Func<Exception> exception)
        {
            E(getMsg(), exception());
        }

        /// <summary>
        /// Routes to E(Exception), so only the exception's message is logged.
        /// </summary>
        public void E(Func<Exception> exception)
        {
            E(exception());
        }

        public void I(Func<string> getMsg)
        {
            I(getMsg());
        }

        /// <summary>
        /// Same pattern as the other message-plus-exception overloads: check the level, then attach
        /// the exception only when one is given.
        /// </summary>
        public void I(string msg, Exception exception)
        {
            if (_log.IsEnabled(LogEventLevel.Information))
            {
                if (exception != null)
                {
                    _log.Information(exception, Sanitize($"{_processID}{msg}"));
                }
                else
                {
                    _log.Information(Sanitize($"{_processID}{msg}"));
                }
            }
        }

        [DefaultOverload]
        public void W(string format, params object[] args)
        {
            _log.Warning(Sanitize($"{_processID}{string.Format(format, args)}"));
        }

        public void W(string msg, Exception exception)
        {
            if (_log.IsEnabled(LogEventLevel.Warning))
            {
                if (exception != null)
                {
                    _log.Warning(exception, Sanitize($"{_processID}{msg}"));
                }
                else
                {
                    _log.Warning(Sanitize($"{_processID}{msg}"));
                }
            }
        }

        [DefaultOverload]
        public void W(string msg)
        {            
            _log.Warning(Sanitize($"{_processID}{msg}"));
        }

        /// <summary>
        /// Logs Environment.StackTrace at Information; Sanitize strips its line breaks, so the
        /// whole trace, whose top frames belong to this logger, ends up on a single line.
        /// </summary>
        public void WriteCurrentFuntionName()
        {
            I($"Called Function Name :{Environment.NewLine}{Environment.StackTrace.ToString()}");
        }

        /// <summary>
        /// Serilog levels are ordered, so this is true whenever the switch is at Fatal or lower and
        /// false only when it is at _noLog.
        /// </summary>
        public bool IsLogEnabled
        {
            get
            {
                return _log.IsEnabled(LogEventLevel.Debug) ||
                _log.IsEnabled(LogEventLevel.Error) ||
                _log.IsEnabled(LogEventLevel.Fatal) ||
                _log.IsEnabled(LogEventLevel.Information) ||
                _log.IsEnabled(LogEventLevel.Warning);
            }
        }

        /// <summary>
        /// Sanitizes input by removing characters that could break the log structure or be used for terminal injection.
        /// Removes newlines, carriage returns, tabs, and non-printable control characters.
        /// </summary>
        private static string Sanitize(string input)
        {
            // Null and empty input come back unchanged; for example "[42] a\r\n\tb" becomes "[42]
            // ab", and DEL (0x7F) is removed as well.
            if (string.IsNullOrEmpty(input)) return input;
            // Removes \r, \n, \t and other non-printable ASCII control characters (0-31)
            return Regex.Replace(input, @"[\r\n\t\x00-\x08\x0B-\x0C\x0E-\x1F\x7F]", "");
        }
    }

}
