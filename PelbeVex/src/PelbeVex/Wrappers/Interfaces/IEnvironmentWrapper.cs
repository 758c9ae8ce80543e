/*
 * Environment values behind an interface: the newline, machine name, expansion of environment
 * variables in a string, app data paths, and special folder paths.
 */
using System;
using System.Runtime.Versioning;
using Windows.Storage;

namespace PelbeVex.Wrappers.Interfaces;

public interface IEnvironmentWrapper
{
    string NewLine { get; }
    string ExpandEnvironmentVariables(string name);
    string GetAppDataPath();
    string GetAppDataLocalPath();
    string GetFolderPath(Environment.SpecialFolder folder, Environment.SpecialFolderOption option = Environment.SpecialFolderOption.None);
    string MachineName { get; }
}
