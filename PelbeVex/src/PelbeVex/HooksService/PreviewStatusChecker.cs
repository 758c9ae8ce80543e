/*
 * Persists and reads a preview status flag in a small JSON file under the app data path. Writing
 * builds the JSON text, creates any missing folder and file, and answers "ok" or "ko". Reading
 * takes the first match found by the JSON helper and falls back to "false".
 */
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using PelbeVex.HooksService.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;


namespace PelbeVex.HooksService
{
    public class PreviewStatusChecker : IPreviewStatusChecker
    {
        private readonly IJsonHelper _jsonHelper;
        private readonly IPSALogger _logger;
        private readonly IFileSystemManager _fileMan;
        private readonly IEnvironmentWrapper _envWrapper;
        public PreviewStatusChecker(IFileSystemManager file, IEnvironmentWrapper env, IJsonHelper jsonHelper, IPSALogger log)
        {
            _jsonHelper = jsonHelper;
            _logger = log;
            _fileMan = file;
            _envWrapper = env;
        }

        public String SetPreviewStatus(string param)
        {
            string filePath = GetFilePath();
            // param is inserted unquoted, so it must already be a JSON literal. Example: "true"
            // gives {"PreviewStatus": true}.
            string json = "{\"PreviewStatus\": " + param + "}";
            
            try
            {
                string directory = Path.GetDirectoryName(filePath);
                // Creates the hpclick folder on first use so that the file creation below does not
                // fail.
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                if (!_fileMan.Exists(filePath))
                {
                    // The returned stream is disposed at once so that the file is not held open
                    // during the write that follows.
                    File.Create(filePath).Dispose();
                }
                // Overwrites any earlier content with the new JSON.
                _fileMan.WriteAllText(filePath, json);

                return "ok";
            }
            catch (Exception ex)
            {
                _logger.E(ex);
                // Any I/O failure is logged and reported as "ko" instead of being thrown.
                return "ko";
            }
        }

        public String GetPreviewStatus()
        {
            string filePath = GetFilePath();

            try
            {
                var text = _fileMan.ReadAllText(filePath);
                MatchCollection matches = _jsonHelper.GetJsonMatchCollection(text);
                if (matches != null && matches.Count > 0)
                {
                    // Only the first match is used, and its value is trimmed of surrounding
                    // whitespace.
                    return _jsonHelper.GetValueFromMatch(matches[0], "PreviewStatus").Trim();
                }
            }
            catch (Exception ex)
            {
                _logger.E(ex);
            }

            // Returned when the file is missing or unreadable, when no match is found, or when an
            // exception is thrown.
            return "false";
        }

        private string GetFilePath()
        {
            return _envWrapper.GetAppDataPath() + "\\hpclick\\previewinfo.json";
        }
    }
}
