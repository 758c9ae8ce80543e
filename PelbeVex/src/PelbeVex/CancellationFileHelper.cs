/*
 * Clears a pending cancellation marked by two files in the app's local folder, cancelRequested and
 * cancelRequestedProtection. The protection file outlives the request file only when deleting the
 * request file throws.
 */
using System;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex
{
	public class CancellationFileHelper : ICancellationFileHelper
	{
		private IFileSystemManager _fileMan;
		private IApplicationDataWrapper _appdata;
		private IPSALogger _log;
		private IPathWrapper _path;

		public CancellationFileHelper(IFileSystemManager fileMan, IApplicationDataWrapper appData, IPSALogger log, IPathWrapper path)
		{
			this._fileMan = fileMan;
			this._appdata = appData;
			this._path = path;
			this._log = log;
		}

		public void CheckCancellationFile()
		{
			var cancelationFilePath = this._path.Combine(this._appdata.GetCurrentLocalFolderPath(), "cancelRequested");
			var cancelationFileProtectionPath = this._path.Combine(this._appdata.GetCurrentLocalFolderPath(), "cancelRequestedProtection");

			// Set only when deleting cancelRequested throws; then the protection file is kept, and
			// created empty if absent.
			var deleteProtectionFile = false;
			// We're making sure that both the cancelRequested file and the cancelRequestedProtection file are created at the same time. One will only be deleted with a fail in the process before or after the other one.

			if (_fileMan.Exists(cancelationFilePath))
			{
				try
				{
					this._fileMan.Delete(cancelationFilePath);
				}
				catch (Exception ex)
				{
					this._log.E(() => $"CheckCancellationFile. Exception deleting cancellationFile: {ex.Message}", () => ex);
					deleteProtectionFile = true;
				}
			}

			// Example: request file deleted or absent, protection file present, so the protection
			// file is deleted too; errors on either delete are logged rather than thrown.
			if (this._fileMan.Exists(cancelationFileProtectionPath) && !deleteProtectionFile)
			{
				try
				{
					this._fileMan.Delete(cancelationFileProtectionPath);
				}
				catch (Exception ex)
				{
					this._log.E(() => $"CheckCancellationFile. Exception deleting cancellationFileProtection: {ex.Message}", () => ex);
				}
			}
			else if (!this._fileMan.Exists(cancelationFileProtectionPath) & deleteProtectionFile)
			{
				try
				{
					this._fileMan.WriteAllText(cancelationFileProtectionPath, string.Empty);
				}
				catch (Exception ex)
				{
					this._log.E(() => $"CheckCancellationFile. Exception creating cancellationFileProtection: {ex.Message}", () => ex);
				}
			}
		}
	}
}
