/*
 * Decides whether a printer needs a firmware update by reading printers.json on every call, from
 * the working directory or from the given folder. It takes the first entry whose model equals the
 * given one and whose culture equals the given one or is "Global". The update is needed when that
 * entry's version is higher than the current one. When no entry matches, the result is false.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.IO;

namespace CheckFirmware
{
    public class CheckFirmware
    {
        internal class Printer
        {
            public string? ModelName { get; set; }
            public string? FirmwareVersion { get; set; }
            public string? Culture { get; set; }
        }
        private static readonly string jsonFilePath = "printers.json";

        public static bool UpdateNeeded(string modelName, string firmwareVersion, string culture, string? dir=null)
        {
            List<Printer> printers = JsonSerializer.Deserialize<List<Printer>>(
                File.ReadAllText(String.IsNullOrWhiteSpace(dir) ? jsonFilePath : Path.Combine(dir, jsonFilePath))
            );

            var updateNeeded = false;

            foreach (var p in printers)
            {
                if (p.ModelName.Equals(modelName)) 
                {                    
                    if (p.Culture.Equals(culture) || p.Culture == "Global") 
                    {
                        // Compared as versions where both parse as one, else ordinally (the LION_ form).
                        updateNeeded = Version.TryParse(p.FirmwareVersion, out var listed) && Version.TryParse(firmwareVersion, out var current)
                            ? listed > current
                            : (String.Compare(p.FirmwareVersion, firmwareVersion,StringComparison.Ordinal) > 0);
                        // Only the first matching entry counts. For example, a listed 1.2.10
                        // against a current 1.2.9 parses as versions and gives true.
                        break;
                    }
                }
            }

            return updateNeeded;
        }
    }
}
