/*
 * Backs a settings page whose dump, logging and timeout values live in an AppConfigModel stored as
 * AppConfig.xml in the app's local data folder. The constructor deserializes that file, the three
 * bound properties read and write the model's fields directly, and the OK command serializes the
 * model back to the same path, so edits persist only after OK. A second command opens the local
 * data folder in the system file browser.
 */
using System.Windows.Input;
using IXVEVO.PSA.V4.DCALib.Helpers;
using IXVEVO.PSA.V4.Shared.Util;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Storage;
using Windows.System;
using System.IO;
using System.Xml.Serialization;
using IXVEVO.PSA.V4.Shared.ViewModel;


namespace GarraRo.ViewModel
{
    public class AppInfoViewModel : ViewModelBase
    {
        public ICommand OpenLogsButtonClickedCommand { get; set; }
        public ICommand OkButtonClickedCommand { get; set; }

        /// Stores App Config Model
        AppConfigModel _AppConfig;
        /// <summary>
        /// The bound properties below read the backing field rather than this getter, so they
        /// depend on the constructor having assigned a model.
        /// </summary>
        private AppConfigModel AppConfig
        {
            get
            {
                if (_AppConfig == null)
                {
                    _AppConfig = new AppConfigModel();
                }
                return _AppConfig;
            }
            set
            {
                _AppConfig = value;
            }
        }

        public bool Dumping
        {
            get
            {
                return _AppConfig.EnableDump;
            }

            set
            {
                _AppConfig.EnableDump = value;
                OnPropertyChanged("Dumping");
            }
        }


        public bool Logging
        {
            get
            {
                return _AppConfig.EnableLog;
            }

            set
            {
                _AppConfig.EnableLog = value;
                OnPropertyChanged("Logging");
            }
        }

        public int PdcTimeout
        {
            get 
            {
                return _AppConfig.PdcTimeout;
            }

            set
            {
                _AppConfig.PdcTimeout = value;
                OnPropertyChanged("PdcTimeout");
            }
        }



        public AppInfoViewModel()
        {
            StorageFolder roamingFolder = ApplicationData.Current.LocalFolder;

            XmlSerializer serializer = new XmlSerializer(typeof(AppConfigModel));
            // A missing file throws from the StreamReader and malformed XML throws from
            // Deserialize, so construction fails in either case.
            using (StreamReader xmlTextReader = new StreamReader(roamingFolder.Path + "\\AppConfig.xml"))
            {
                AppConfig = (AppConfigModel)serializer.Deserialize(xmlTextReader);
            }

            OkButtonClickedCommand = new RelayCommand(null, delegate
            {
                WriteAppConfigXML();
            });

            OpenLogsButtonClickedCommand = new RelayCommand(null, delegate
            {
                OpenFolder();
            });
        }

        private void WriteAppConfigXML()
        {
            StorageFolder roamingFolder = ApplicationData.Current.LocalFolder;

            XmlSerializer serializer = new XmlSerializer(typeof(AppConfigModel));
            // This StreamWriter constructor replaces any existing file, so the file is rewritten
            // from the in-memory model each time OK is pressed.
            using (StreamWriter xmlTextWriter = new StreamWriter(roamingFolder.Path + "\\AppConfig.xml"))
            {
                serializer.Serialize(xmlTextWriter, AppConfig);
                xmlTextWriter.Flush();
                xmlTextWriter.Close();
            }
        }

        // This is Function to open AppData folder
        private void OpenFolder()
        {
            // The returned operation is not awaited, so the command returns before the folder
            // window opens.
            Launcher.LaunchFolderAsync(ApplicationData.Current.LocalFolder);
        }

        private void NavigateBack()
        {
            Frame frame = (((ApplicationHelper.CurrentWindow) as Window).Content) as Frame;
            if (frame.CanGoBack)
            {
                frame.GoBack();
            }
        }
    }
}
