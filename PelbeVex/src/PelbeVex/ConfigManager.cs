using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using Windows.Data.Xml.Dom;

namespace PelbeVex
{
    /// <summary>
    /// Class responsible for managing driver configuration.
    /// </summary>
    public class ConfigManager : IConfigManager
    {
        // Constants
        private const string ConfigurationRoot = "Configuration";
        private const string EnableLog = "EnableLog";
        private const string LogLevel = "LogLevel";
        private const string EnableDump = "EnableDump";
        private const string PdcTimeout = "PdcTimeout";
        private const string RasterizationMaxMemUsage = "RasterizationMaxMemUsage";
        private const string BandMaxMemUsage = "BandMaxMemUsage";
        private const string RasterizationMaxThreads = "RasterizationMaxThreads";
        private const string ConfiguredFeatures = "FeaturesConfig";
        private const string RenderingEngine = "RenderingEngine";
        private const string Name = "name";
        private const string Status = "status";
        private const string Value = "value";
        private const string Remove = "remove";

        // Read-Only members
        private readonly IPSALogger _log;
        private readonly IFileSystemManager _fileMan;
        private readonly IStringWrapper _string;
        private readonly IXmlManager _xmlManager;
        private readonly IDoubleWrapper _doubleWrapper;
        private readonly string _configPath;

        /// <summary>
        /// Constructor for ConfigManager that initializes dependencies.
        /// </summary>
        /// <param name="log">Instance of IPSALogger for logging.</param>
        /// <param name="path">Instance of IPathWrapper for path operations.</param>
        /// <param name="fileMan">Instance of IFileSystemManager for file operations.</param>
        /// <param name="appdata">Instance of IApplicationDataWrapper for application data path retrieval.</param>
        /// <param name="string">Instance of IStringWrapper for string operations.</param>
        /// <param name="xmlManager">Instance of IXmlManager for XML operations.</param>
        /// <param name="doubleWrapper">Instance of IDoubleWrapper for double parsing.</param>
        public ConfigManager(IPSALogger log, IPathWrapper path, IFileSystemManager fileMan, IApplicationDataWrapper appdata, IStringWrapper @string, IXmlManager xmlManager, IDoubleWrapper doubleWrapper)
        {
            _log = log;
            _fileMan = fileMan;
            _string = @string;
            _xmlManager = xmlManager;
            _doubleWrapper = doubleWrapper;

            // The file is always AppConfig.xml in the current local application data folder; the
            // path is fixed at construction.
            _configPath = path.Combine(appdata.GetCurrentLocalFolderPath(), "AppConfig.xml");
        }

        /// <summary>
        /// Gets the driver configuration values from the configuration file.
        /// </summary>
        /// <returns>IDriverConfig object containing the configuration values.</returns>
        public IDriverConfig GetConfigValues()
        {
            XmlDocument document = GetXmlDocument();

            if(document == null)
            {
                // Defaults used when the file is missing or cannot be loaded. This matches the
                // per-value fallbacks below: logging off, "information", dump off, 60, 0.8, 0.8,
                // 32. Feature list and rendering engine are null here, whereas a loaded file gives
                // an empty list and an empty string.
                return new DriverConfig(false, "information", false, 60, 0.8, 0.8, 32, null, null, null);
            }

            // Only the exact text "true" enables logging; "True" or " true" count as false, unlike
            // log level, which is lower-cased.
            bool isLogEnabled = GetNodeXmlAsString(document, EnableLog) == "true";

            string logLevel = GetNodeXmlAsString(document, LogLevel);
            string responseLogLevel = "information";
            if(!_string.IsNullOrEmpty(logLevel))
            {
                responseLogLevel = logLevel.ToLower();
            }

            bool isDumpEnabled = GetNodeXmlAsString(document, EnableDump) == "true";

            string pdcTimeout = GetNodeXmlAsString(document, PdcTimeout);
            int responsePdctimeout = 60;
            // A missing, empty or non-integer value keeps 60. A parsed value is not range-checked,
            // so 0 or a negative number passes through.
            if(!_string.IsNullOrEmpty(pdcTimeout) && int.TryParse(pdcTimeout, out int pdcTimeoutParsedValue))
            {
                responsePdctimeout = pdcTimeoutParsedValue;
            }

            string rasterizationMaxMemUsage = GetNodeXmlAsString(document, RasterizationMaxMemUsage);
            double responseRasterizationMaxMemUsage = 0.8;
            // The parse goes through the wrapper, so the accepted number format depends on it. The
            // values written back use double.ToString(), which follows the current culture. For
            // example, 0.8 saved as "0,8" only reads back as 0.8 if the wrapper parses it the same
            // way. Otherwise it falls back to 0.8.
            if(!_string.IsNullOrEmpty(rasterizationMaxMemUsage) && _doubleWrapper.TryParse(rasterizationMaxMemUsage, out double rasterizationMaxMemUsageParsedValue))
            {
                responseRasterizationMaxMemUsage = rasterizationMaxMemUsageParsedValue;
            }

            string bandMaxMemUsage = GetNodeXmlAsString(document, BandMaxMemUsage);
            double responseBandMaxMemUsage = 0.8;
            // Same fallback rule as rasterization memory: an unparsable or absent value gives 0.8,
            // and no range check keeps it within 0 to 1.
            if(!_string.IsNullOrEmpty(bandMaxMemUsage) && _doubleWrapper.TryParse(bandMaxMemUsage, out double bandMaxMemUsageParsedValue))
            {
                responseBandMaxMemUsage = bandMaxMemUsageParsedValue;
            }

            string rasterizationMaxThreads = GetNodeXmlAsString(document, RasterizationMaxThreads);
            int responseRasterizationMaxThreads = 32;
            // A missing or non-integer value keeps 32; zero or negative values are passed through
            // unchanged.
            if(!_string.IsNullOrEmpty(rasterizationMaxThreads) && int.TryParse(rasterizationMaxThreads, out int rasterizationMaxThreadsParsedValue))
            {
                responseRasterizationMaxThreads = rasterizationMaxThreadsParsedValue;
            }

            string renderingEngine = GetNodeXmlAsString(document, RenderingEngine);
            // A null result becomes an empty string, so callers of a loaded config never see null
            // for the engine.
            string responseRenderingEngine = !_string.IsNullOrEmpty(renderingEngine) ? renderingEngine : string.Empty;

            // Configured features
            List<IFeatureConfigured> featureConfigs = ParseFeatureConfigs(document);

            return new DriverConfig(isLogEnabled, responseLogLevel, isDumpEnabled, responsePdctimeout, responseRasterizationMaxMemUsage,
                                responseBandMaxMemUsage, responseRasterizationMaxThreads, featureConfigs, responseRenderingEngine, null);
        }

        /// <summary>
        /// Sets the driver configuration values in the configuration file.
        /// </summary>
        /// <param name="driverConfig">Configuration values to store.</param>
        /// <returns>Boolean indicating success or failure.</returns>
        public bool SetConfigValues(IDriverConfig driverConfig)
        {
            XmlDocument document = GetXmlDocument();

            if(document == null)
            {
                return false;
            }

            // Each setter is tried in turn and the chain stops at the first false, so later values
            // are never written and the file is not saved. Values written before that point stay
            // only in the in-memory document. Log level and the feature entries are not written
            // here.
            if(!SetEnableLog(document, driverConfig.IsLogEnabled) ||
                !SetEnableDump(document, driverConfig.IsDumpEnabled) ||
                !SetPdcTimeout(document, driverConfig.PDC_Timeout) ||
                !SetRasterizationMaxMemUsage(document, driverConfig.RasterizationMaxMemUsage) ||
                !SetBandMaxMemUsage(document, driverConfig.BandMaxMemUsage) ||
                !SetRasterizationMaxThreads(document, driverConfig.RasterizationMaxThreads) ||
                !SetRenderingEngine(document, driverConfig.RenderingEngine) ||
                !_xmlManager.SaveXml(document, _configPath))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the EnableDump configuration value.
        /// </summary>
        /// <param name="enableDump">Indicates whether to enable dump collection.</param>
        /// <returns>Boolean indicating success or failure.</returns>
        public bool SetEnableDump(bool enableDump)
        {
            // Each single-value setter loads the file, changes one element and saves the whole
            // document again. Concurrent writers can therefore overwrite each other's changes.
            var xmlDocument = GetXmlDocument();

            if(xmlDocument == null)
            {
                return false;
            }

            return SetEnableDump(xmlDocument, enableDump) && _xmlManager.SaveXml(xmlDocument, _configPath);
        }

        /// <summary>
        /// Sets the EnableLog configuration value.
        /// </summary>
        /// <param name="enableLog">Indicates whether to enable logging.</param>
        /// <returns>Boolean indicating success or failure.</returns>
        public bool SetEnableLog(bool enableLog)
        {
            var xmlDocument = GetXmlDocument();

            if(xmlDocument == null)
            {
                return false;
            }

            return SetEnableLog(xmlDocument, enableLog) && _xmlManager.SaveXml(xmlDocument, _configPath);
        }

        /// <summary>
        /// Sets the PDC timeout configuration value.
        /// </summary>
        /// <param name="pdcTimeout">Timeout value in seconds</param>
        /// <returns>Boolean indicating success or failure.</returns>
        public bool SetPdcTimeout(int pdcTimeout)
        {
            var xmlDocument = GetXmlDocument();

            if(xmlDocument == null)
            {
                return false;
            }

            return SetPdcTimeout(xmlDocument, pdcTimeout) && _xmlManager.SaveXml(xmlDocument, _configPath);
        }


        /// <summary>
        /// Sets the maximum memory usage for band processing configuration value.
        /// </summary>
        /// <param name="maxMemUsage">Maximum memory usage fraction (e.g., 0.8 for 80%)</param>
        /// <returns>Boolean indicating success or failure.</returns>
        public bool SetBandMaxMemUsage(double maxMemUsage)
        {
            var xmlDocument = GetXmlDocument();

            if(xmlDocument == null)
            {
                return false;
            }

            return SetBandMaxMemUsage(xmlDocument, maxMemUsage) && _xmlManager.SaveXml(xmlDocument, _configPath);
        }

        /// <summary>
        /// Sets the maximum memory usage for rasterization configuration value.
        /// </summary>
        /// <param name="maxMemUsage">Maximum memory usage fraction (e.g., 0.8 for 80%)</param>
        /// <returns>Boolean indicating success or failure.</returns>
        public bool SetRasterizationMaxMemUsage(double maxMemUsage)
        {
            var xmlDocument = GetXmlDocument();

            if(xmlDocument == null)
            {
                return false;
            }

            return SetRasterizationMaxMemUsage(xmlDocument, maxMemUsage) && _xmlManager.SaveXml(xmlDocument, _configPath);
        }

        /// <summary>
        /// Sets the maximum number of threads for rasterization configuration value.
        /// </summary>
        /// <param name="maxThreads">Maximum number of threads.</param>
        /// <returns>Boolean indicating success or failure.</returns>
        public bool SetRasterizationMaxThreads(int maxThreads)
        {
            var xmlDocument = GetXmlDocument();

            if(xmlDocument == null)
            {
                return false;
            }

            return SetRasterizationMaxThreads(xmlDocument, maxThreads) && _xmlManager.SaveXml(xmlDocument, _configPath);
        }

        /// <summary>
        /// Sets the rendering engine configuration value.
        /// </summary>
        /// <param name="renderingEngine">Name of the rendering engine.</param>
        /// <returns>Boolean indicating success or failure.</returns>
        public bool SetRenderingEngine(string renderingEngine)
        {
            var xmlDocument = GetXmlDocument();

            if(xmlDocument == null)
            {
                return false;
            }

            return SetRenderingEngine(xmlDocument, renderingEngine) && _xmlManager.SaveXml(xmlDocument, _configPath);
        }

        /// <summary>
        /// Sets the BandMaxMemUsage configuration value in the XML document.
        /// </summary>
        /// <param name="document">XML document containing the configuration.</param>
        /// <param name="maxMemUsage">Maximum memory usage fraction (e.g., 0.8 for 80%)</param>
        /// <returns>True if the operation was successful, false otherwise.</returns>
        private bool SetBandMaxMemUsage(XmlDocument document, double maxMemUsage)
        {
            // The document-level setters repeat the null check so they can be called with any
            // loaded document; they return false instead of throwing.
            if(document == null)
            {
                return false;
            }

            // Set the configuration value in the XML document.    
            return SetNodeXml(document, BandMaxMemUsage, maxMemUsage.ToString());
        }

        /// <summary>
        /// Sets the EnableDump configuration value in the XML document.
        /// </summary>
        /// <param name="document">XML document containing the configuration.</param>
        /// <param name="isDumpEnabled">Indicates whether to enable dump collection.</param>
        /// <returns>True if the operation was successful, false otherwise.</returns>
        private bool SetEnableDump(XmlDocument document, bool isDumpEnabled)
        {
            if(document == null)
            {
                return false;
            }

            // Set the configuration value in the XML document.    
            return SetNodeXml(document, EnableDump, isDumpEnabled ? "true" : "false");
        }

        /// <summary>
        /// Sets the EnableLog configuration value in the XML document.
        /// </summary>
        /// <param name="document">XML document containing the configuration.</param>
        /// <param name="isLogEnabled">Indicates whether to enable logging.</param>
        /// <returns>True if the operation was successful, false otherwise.</returns>
        private bool SetEnableLog(XmlDocument document, bool isLogEnabled)
        {
            if(document == null)
            {
                return false;
            }

            // Set the configuration value in the XML document.    
            return SetNodeXml(document, EnableLog, isLogEnabled ? "true" : "false");
        }

        /// <summary>
        /// Sets the PdcTimeout configuration value in the XML document.
        /// </summary>
        /// <param name="document">XML document containing the configuration.</param>
        /// <param name="pdcTimeout">Timeout value in seconds</param>
        /// <returns>True if the operation was successful, false otherwise.</returns>
        private bool SetPdcTimeout(XmlDocument document, int pdcTimeout)
        {
            if(document == null)
            {
                return false;
            }

            // Set the configuration value in the XML document.    
            return SetNodeXml(document, PdcTimeout, pdcTimeout.ToString());
        }

        /// <summary>
        /// Sets the RasterizationMaxMemUsage configuration value in the XML document.
        /// </summary>
        /// <param name="document">XML document containing the configuration.</param>
        /// <param name="maxMemUsage">Maximum memory usage fraction (e.g., 0.8 for 80%)</param>
        /// <returns>True if the operation was successful, false otherwise.</returns>
        private bool SetRasterizationMaxMemUsage(XmlDocument document, double maxMemUsage)
        {
            if(document == null)
            {
                return false;
            }

            // Set the configuration value in the XML document.    
            return SetNodeXml(document, RasterizationMaxMemUsage, maxMemUsage.ToString());
        }

        /// <summary>
        /// Sets the RasterizationMaxThreads configuration value in the XML document.
        /// </summary>
        /// <param name="document">XML document containing the configuration.</param>
        /// <param name="maxThreads">Maximum number of threads for rasterization process.</param>
        /// <returns>True if the operation was successful, false otherwise.</returns>
        private bool SetRasterizationMaxThreads(XmlDocument document, int maxThreads)
        {
            if(document == null)
            {
                return false;
            }

            // Set the configuration value in the XML document.    
            return SetNodeXml(document, RasterizationMaxThreads, maxThreads.ToString());
        }

        /// <summary>
        /// Sets the configuration value for RenderingEngine.
        /// </summary>
        /// <param name="document">XML document containing the configuration.</param>
        /// <param name="renderingEngine">Name of the rendering engine.</param>
        /// <returns>True if the operation was successful, false otherwise.</returns>
        private bool SetRenderingEngine(XmlDocument document, string renderingEngine)
        {
            if(document == null)
            {
                return false;
            }

            // Set the configuration value in the XML document.    
            return SetNodeXml(document, RenderingEngine, renderingEngine);
        }

        /// <summary>
        /// Gets the inner text of a specified node in the XML document.
        /// </summary>
        /// <param name="document">XML document containing the node.</param>
        /// <param name="nodeName">Name of the node to retrieve.</param>
        /// <returns>The inner text of the specified node.</returns>
        private string GetNodeXmlAsString(XmlDocument document, string nodeName)
        {
            return GetNodeXml(document, nodeName)?.InnerText;
        }

        /// <summary>
        /// Gets a specified node in the XML document.
        /// </summary>
        /// <param name="document">XML document containing the node.</param>
        /// <param name="nodeName">Name of the node to retrieve.</param>
        /// <returns>The specified node, or null on error.</returns>
        private IXmlNode GetNodeXml(XmlDocument document, string nodeName)
        {
            try
            {
                // Searches for the element anywhere in the document under a Configuration element.
                // Any exception is logged and turned into null, so readers treat errors the same
                // as a missing node.
                return _xmlManager.GetXmlNodeByPath(document, $"//{ConfigurationRoot}/{nodeName}");
            }
            catch(Exception ex)
            {
                _log.E("Error getting inner xml: ", ex);
                return null;
            }
        }

        /// <summary>
        /// Sets the inner text of a specified node in the XML document.
        /// </summary>
        /// <param name="document">XML document containing the node.</param>
        /// <param name="nodeName">Name of the node to set.</param>
        /// <param name="value">Text to set as the inner text of the node.</param>
        /// <returns>True on success, false otherwise</returns>
        private bool SetNodeXml(XmlDocument document, string nodeName, string value)
        {
            // The update path has no leading "//", unlike the lookup in GetNodeXml, so it is
            // resolved as given by the XML manager.
            if(_xmlManager.UpdateNodeValue(document, $"{ConfigurationRoot}/{nodeName}", value) != null)
            {
                _log.I("Updated node ", nodeName, " with value ", value);
                return true;
            }
            // A null result from the update is taken to mean the node is absent. The node is then
            // created under the Configuration root, so a file lacking an element gains it on the
            // next save.
            _log.I("Node ", nodeName, " not found, attempting to add it.");

            if(_xmlManager.AddNode(document, ConfigurationRoot, nodeName, value) != null)
            {
                _log.I("Added node ", nodeName, " with value ", value);
                return true;
            }
            _log.E("Failed to add node ", nodeName);
            return false;
        }

        /// <summary>
        /// Gets the XML document containing the driver configuration.
        /// </summary>
        /// <returns>XML document containing the driver configuration.</returns>
        private XmlDocument GetXmlDocument()
        {
            // A missing file is reported as null rather than created. Every setter therefore fails
            // until the file exists, and reads fall back to defaults.
            if(!_fileMan.Exists(_configPath))
            {
                _log.E("Driver config not found: ", _configPath);
                return null;
            }

            XmlDocument xmlDocument = new XmlDocument();
            try
            {
                // Load or parse failures are logged and yield null, so a malformed file behaves
                // like a missing one for both reads and writes.
                _xmlManager.LoadXmlFromPath(xmlDocument, _configPath);
            }
            catch(Exception ex)
            {
                _log.E("Error loading driver config: ", ex);
                return null;
            }

            return xmlDocument;
        }

        /// <summary>
        /// Parses the FeaturesConfig node from the XML document and extracts feature configurations.
        /// </summary>
        /// <param name="document">The XML document containing the configuration.</param>
        /// <returns>A list of FeatureConfig objects representing the configured features.</returns>
        private List<IFeatureConfigured> ParseFeatureConfigs(XmlDocument document)
        {
            var featureConfigs = new List<IFeatureConfigured>();

            try
            {
                // Get the FeaturesConfig node
                IXmlNode featuresConfigNode = GetNodeXml(document, ConfiguredFeatures);

                if(featuresConfigNode == null)
                {
                    return featureConfigs;
                }

                // Get all Feature child nodes
                var featureNodes = _xmlManager.GetChildNodes(featuresConfigNode);

                // Parse each Feature node
                foreach(IXmlNode featureNode in featureNodes)
                {
                    // Extract attributes
                    string name = _xmlManager.GetNodeAttribute(featureNode, Name)?.InnerText;
                    // All three attributes are required; a missing attribute reads as null and the
                    // entry is skipped below.
                    string status = _xmlManager.GetNodeAttribute(featureNode, Status)?.InnerText;
                    string value = _xmlManager.GetNodeAttribute(featureNode, Value)?.InnerText;

                    // Validate required attributes
                    if(_string.IsNullOrEmpty(name) || _string.IsNullOrEmpty(status) || _string.IsNullOrEmpty(value))
                    {
                        // Incomplete entries are dropped one by one; the remaining entries are
                        // still parsed.
                        _log.I("Some feature config values are null or empty, skipping node ");
                        continue;
                    }

                    // Parse ConfigurationKind enum
                    ConfigurationKind configurationKind = status.ToLower() == Remove
                        ? ConfigurationKind.Remove
                        : ConfigurationKind.Install;

                    // Any status other than "remove" (case-insensitive) counts as Install,
                    // including misspelled values. Duplicate names are all kept in file order.
                    featureConfigs.Add(new FeatureConfigured(name, configurationKind, value));
                }
            }
            catch(Exception ex)
            {
                // An exception part way through returns the entries parsed so far instead of an
                // empty list.
                _log.E("Error parsing FeaturesConfig: ", ex);
            }

            return featureConfigs;
        }

        /// <summary>
        /// True only when the file loads and the RenderingEngine element has non-empty text; a
        /// missing file or element gives false.
        /// </summary>
        public bool IsRenderingEngineConfigured()
        {
            var xmlDocument = GetXmlDocument();

            if(xmlDocument == null)
            {
                return false;
            }

            string renderingEngine = GetNodeXmlAsString(xmlDocument, RenderingEngine);

            return !_string.IsNullOrEmpty(renderingEngine);
        }
    }
}
