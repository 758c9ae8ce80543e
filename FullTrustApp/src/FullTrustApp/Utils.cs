/*
 * Copies every file found directly in a source folder into the system's spool\drivers\color
 * folder, overwriting existing copies. Each file is handled on its own, so one failure is logged
 * and the remaining files still copy.
 */
using System;
using System.IO;
using RalbeTia;
namespace FullTrustApp
{
    internal static class Utils
    {
        public static void CopyIccFilesToSystem(string originalPath, IPSALogger log)
        {
            String destinationPath = Path.GetFullPath(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.System),
                "spool",
                "drivers",
                "color"));

            // Only top-level files are listed, and this call sits outside the per-file try, so a
            // missing or unreadable source folder throws to the caller.
            string[] files = Directory.GetFiles(originalPath);
            foreach (string file in files)
            {
                try
                {
                    string fileName = Path.GetFileName(file);
                    string destFile = Path.GetFullPath(Path.Combine(destinationPath, fileName));
                    // Appending the separator stops a sibling folder that shares the prefix, such
                    // as colorX, from passing the check.
                    if (!destFile.StartsWith(destinationPath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    {
                        log.E("Skipped ICC file '" + file + "': resolved destination path is outside the target directory.");
                        continue;
                    }
                    File.Copy(file, destFile, overwrite: true);
                }
                catch (Exception ex)
                {
                    log.E("Failed to copy ICC file '" + file + "' to system directory. " + ex.GetType().Name + ": " + ex.Message);
                }
            }
        }
    }
}
