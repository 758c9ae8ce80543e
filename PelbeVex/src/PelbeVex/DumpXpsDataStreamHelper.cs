/*
 * Creates fresh files in the app's local folder for dumping print data and opens each as a
 * read-write stream: "Input.xps" for input and "OutPut.prn" for output. The two public methods
 * block on one shared async helper. That helper deletes any earlier file and opens a new one
 * through the storage wrapper. On failure it logs the error rather than throwing.
 */
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Storage.Streams;

namespace PelbeVex
{
    public class DumpXpsDataStreamHelper : IXpsDataStreamHelper
    {
        #region private fields
        private readonly IPSALogger _log;
        private readonly IApplicationDataWrapper _appdata;
        private readonly IPathWrapper _path;
        private readonly IFileSystemManager _fileMan;
        private readonly IStorageFolderWrapper _storagef;
        #endregion

        #region constructor

        public DumpXpsDataStreamHelper(
            IApplicationDataWrapper appdata,
            IPathWrapper path,
            IFileSystemManager fileman,
            IStorageFolderWrapper storagef,
            IPSALogger log)
        {
            _log = log;
            _appdata = appdata;
            _path = path;
            _fileMan = fileman;
            _storagef = storagef;
        }
        #endregion

        #region public methods
        public IRandomAccessStream CreateOutputStorageFileStream()
        {
            Task<IRandomAccessStream> task = CreateStorageFile("OutPut.prn");
            // Waiting cannot surface a file error here, because CreateStorageFile catches every
            // exception; a failure shows up as a null Result instead.
            task.Wait();
            return task.Result;
        }

        public IRandomAccessStream CreateInputStorageFileStream()
        {
            Task<IRandomAccessStream> task = CreateStorageFile("Input.xps");
            task.Wait();
            return task.Result;
        }

        private async Task<IRandomAccessStream> CreateStorageFile(string fileName)
        {
            _log.I(() => "CreateOutPutStorageFile Entered");
            IRandomAccessStream randomStream = null;
            
            try
            {
                var localFolder = _appdata.GetCurrentLocalFolderPath();
                var filePath = _path.Combine(localFolder, fileName);

                // An earlier dump is removed first, so each call starts from an empty file;
                // ReplaceExisting on the open likewise replaces any file found under that name.
                if (_fileMan.Exists(filePath))
                    _fileMan.Delete(filePath);

                randomStream = await _storagef.OpenAsync(localFolder, fileName, CreationCollisionOption.ReplaceExisting, FileAccessMode.ReadWrite);
            }
            catch (Exception e) { _log.I(() => e.Message);}
            _log.I(() => "CreateOutPutStorageFile Exited");
            return randomStream;
        } 
        #endregion
    }
}
