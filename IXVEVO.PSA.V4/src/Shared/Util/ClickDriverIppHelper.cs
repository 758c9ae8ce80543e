#nullable enable
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Windows.Devices.Printers;
using Windows.ApplicationModel;

namespace IXVEVO.PSA.V4.Shared.Util
{
    /// <summary>
    /// ClickDriverIppHelper - a wrapper around ippResult to support
    /// QUQE and to support Printer Details screen
    /// </summary>
    public class ClickDriverIppHelper : IClickDriverIppHelper
    {
        #region Private Fields

        /// <summary>
        /// Attributes are fetched synchronously through this wrapper. queryIppRequestList fills the
        /// Model, Icon and FirmwareVersion properties.
        /// </summary>
        private readonly IIppPrintDeviceWrapper _printer;
        private IDictionary<String, IppAttributeValue>? _ippResult;
        private readonly RalbeTia.IPSALogger _log;
        private readonly PelbeVex.Interfaces.IQueueHelper _queue;
        private readonly IStringWrapper _string;
        private readonly IDirectoryWrapper _directoryWrapper;
        private readonly PelbeVex.Interfaces.IFileSystemManager _fileMan;
        private readonly IPathWrapper _path;
        private readonly List<String> _ippRequestList;

        #endregion Private Fields

        #region Public Properties

        public String Model { get; private set; }
        public String Icon { get; private set; }
        public String FirmwareVersion { get; private set; }

        public String DriverVersion { get; private set; }

        public String Address { get; private set; }

        #endregion Public Properties

        #region Public Constructors

        public ClickDriverIppHelper(
            RalbeTia.IPSALogger logger,
            PelbeVex.Interfaces.IQueueHelper queue,
            IStringWrapper stringWrapper,
            IIppPrintDeviceWrapper ippPrintDevice,
            IDirectoryWrapper directoryWrapper,
            PelbeVex.Interfaces.IFileSystemManager fileman,
            IPackageWrapper packageWrapper,
            IPathWrapper path)
        {
            _printer = ippPrintDevice;
            _directoryWrapper = directoryWrapper;
            _fileMan = fileman;
            _path = path;
            _string = stringWrapper;
            // These are the three IPP attribute names read back by key in queryIppRequestList. A
            // name missing from this list makes the indexer there throw.
            _ippRequestList = new List<String> { "printer-make-and-model", "printer-icons", "printer-firmware-string-version" };
            PackageVersion version = packageWrapper.GetVersion();
            // This formats the package version as four dotted parts, for example 1.2.30.0.
            DriverVersion = stringWrapper.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
            Address = ippPrintDevice.DnsSafeHost;
            _log = logger;
            _queue = queue;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Queries a list of IPP Attributes.
        /// </summary>
        /// <returns>True when succeed, false otherwise</returns>
        public bool queryIppRequestList()
        {
            try // only catch because IPP is no idea happens
            {
                // A missing key, an attribute of the wrong type, or a failed request throws. It is
                // caught below and reported as false, and properties set earlier in the block keep
                // their new values.
                _ippResult = _printer.GetPrinterAttributes(_ippRequestList);
                Model = ProcessIppDataString(_ippResult["printer-make-and-model"]);
                Icon = ProcessIppDataUriListIcon(_ippResult["printer-icons"]);
                FirmwareVersion = ProcessIppDataString(_ippResult["printer-firmware-string-version"]);
            }

            catch (Exception ex)
            {
                _log.E(() => { return ex.Message; }, () => ex);
                return false;
            }

            return true;
        }

        #endregion Public Methods

        #region Private Methods

        // concatenate the string by the lang-text-string list
        private String ProcessIppDataString(IppAttributeValue attributeValue)
        {
            String data = String.Empty;
            // All text values are joined with no separator. Two values "A" and "B" give "AB", and
            // no values give an empty string.
            foreach (String item in attributeValue.GetTextWithoutLanguageArray())
            {
                data += item;
            }
            return data;
        }

        // process icon image by downloading the large icon
        private String ProcessIppDataUriListIcon(IppAttributeValue attributeValue)
        {
            IList<Uri> urls = attributeValue.GetUriArray();
            // The first URI containing "large" is chosen; otherwise the last one is used. An empty
            // list makes Last() throw, and the caller's catch turns that into a false result.
            Uri? largeIcon = urls.FirstOrDefault(url => _string.Contains(url.ToString(), "large", StringComparison.CurrentCulture)) ?? urls.Last();
            string folder = _queue.GetPath(_printer.PrinterName);
            string path = _path.Combine(folder, "printer-large.png");

            // when target directory is not exist. create it first.
            // because target is user profile, if directory is not exist. will raise a UnauthorizeException
            _directoryWrapper.CreateDirectory(folder);

            // save this icon to the queue's folder in the package local cache
            if (_fileMan.Exists(path) == false)
            {
                try
                {
                    // for network printer, we assume the large icon url is a https.
                    using (HttpClient httpClient = new HttpClient(new HttpClientHandler()
                    {
                        // This property is supported on Windows 7 Platform and above
                        ClientCertificateOptions = ClientCertificateOption.Manual
                    }))
                    {
                        // download the icon and save it to the queue's folder
                        Task<HttpResponseMessage> getIcon = httpClient.GetAsync(largeIcon);
                        // This blocks the calling thread until the download finishes.
                        getIcon.Wait();
                        HttpResponseMessage responseIcon = getIcon.Result;

                        // On a non-success status nothing is written, yet the local path is still
                        // returned even though no file exists there.
                        if (responseIcon.IsSuccessStatusCode)
                        {
                            Task<byte[]> readIcon = responseIcon.Content.ReadAsByteArrayAsync();
                            readIcon.Wait();
                            byte[] image = readIcon.Result;
                            // Save image to queue folder
                            _fileMan.WriteAllBytes(path, image);
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.E(() => { return "Cannot get printer icon due to: '" + ex.Message + "' "; }, () => ex);

                    // we will used the default icon if any exception occurs
                    path = GetDefaultIcon();
                }
            }

            return path;
        }

        private String GetDefaultIcon()
        {
            return "ms-appx:///IXVEVO.PSA.V4.DCALib/Asset/image/default-printer-icon.png";
        }

        #endregion Private Methods
    }
}
