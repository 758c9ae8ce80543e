/*
 * Reads registry values in-process and writes them by running reg.exe elevated. SetValue maps the
 * value kind to a reg.exe type name, turns the value into command-line text, and quotes each
 * argument. It then waits for the elevated process to end. A non-zero exit code or a
 * Win32Exception from the launch is turned into InvalidOperationException.
 */
using Microsoft.Win32;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;

namespace PelbeVex.Wrappers
{
    public class RegistryWrapper : IRegistry
    {
        private static readonly Dictionary<RegistryValueKind, string> _regTypeMap = new()
{
    { RegistryValueKind.DWord,        "REG_DWORD"     },
    { RegistryValueKind.QWord,        "REG_QWORD"     },
    { RegistryValueKind.String,       "REG_SZ"        },
    { RegistryValueKind.ExpandString, "REG_EXPAND_SZ" },
    { RegistryValueKind.MultiString,  "REG_MULTI_SZ"  },
    { RegistryValueKind.Binary,       "REG_BINARY"    },
};

        public object GetValue(string keyName, string valueName, object defaultValue)
        {
            return Registry.GetValue(keyName, valueName, defaultValue);
        }

        public RegistryKey? OpenClassesRootSubKey(string subKeyName, bool writable = false)
        {
            return Registry.ClassesRoot.OpenSubKey(subKeyName, writable);
        }

        public void SetValue(string keyName, string valueName, object value, RegistryValueKind valueKind)
        {
            // Kinds missing from the map, such as None or Unknown, are written as REG_SZ.
            if (!_regTypeMap.TryGetValue(valueKind, out string? regType))
                regType = "REG_SZ";

            // A string array becomes one string joined by a literal backslash-zero, the separator
            // reg.exe uses between REG_MULTI_SZ entries by default. A byte array becomes bare hex,
            // so the bytes 0x0A and 0xFF are passed as 0AFF.
            object? data = value switch
            {
                string[] lines => string.Join("\\0", lines),
                byte[] bytes => BitConverter.ToString(bytes).Replace("-", string.Empty),
                _ => value,
            };

            var args = $"add {QuoteArgument(keyName)} /v {QuoteArgument(valueName)} /t {regType} /d {QuoteArgument(data)} /f";

            try
            {
                using var process = new Process();
                // The runas verb asks for elevation and needs UseShellExecute. With shell execute
                // on, CreateNoWindow has no effect, so the hidden window style is what keeps the
                // console out of sight.
                process.StartInfo = new ProcessStartInfo
                {
                    FileName = "reg.exe",
                    Arguments = args,
                    Verb = "runas",
                    UseShellExecute = true,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                };
                process.Start();
                process.WaitForExit();

                if (process.ExitCode != 0)
                    throw new InvalidOperationException($"reg.exe failed with exit code {process.ExitCode} while setting '{valueName}' in '{keyName}'.");
            }
            catch (Win32Exception ex)
            {
                throw new InvalidOperationException($"Elevation was denied while setting '{valueName}' in '{keyName}'.", ex);
            }
        }

        /// <summary>
        /// Quotes one argument by Windows command-line rules. Backslashes are counted and written
        /// only once the next character is known. Before a quote they are doubled and one more
        /// escapes the quote, so a\"b becomes "a\\\"b". At the end they are doubled so the closing
        /// quote stays a delimiter, so C:\dir\ becomes "C:\dir\\". A null value becomes an empty
        /// quoted string.
        /// </summary>
        private static string QuoteArgument(object? value)
        {
            var text = Convert.ToString(value) ?? string.Empty;
            var builder = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var c in text)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                    builder.Append('\\', backslashes * 2 + 1);
                else
                    builder.Append('\\', backslashes);
                builder.Append(c);
                backslashes = 0;
            }
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }
    }
}
