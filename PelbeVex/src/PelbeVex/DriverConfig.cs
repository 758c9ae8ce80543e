/*
 * Holds the driver's settings as read-only values fixed at construction: logging and dump
 * switches, a PDC timeout, rasterization memory and thread limits, a rendering engine, a printer
 * name and a list of per-feature configurations. The constructor also derives FeaturesToDisable
 * from that list, so the two agree for the object's whole lifetime.
 */
using RalbeTia;
using PelbeVex.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace PelbeVex
{
    public class DriverConfig : IDriverConfig
    {
        public bool IsLogEnabled { get; private set; }
        public string LogLevel { get; private set; }
        public bool IsDumpEnabled { get; private set; }
        public int PDC_Timeout { get; private set; }
        public string CommandLine_PrinterName { get; private set; }
        public double RasterizationMaxMemUsage { get; private set; }
        public double BandMaxMemUsage { get; private set; }
        public int RasterizationMaxThreads { get; private set; }
        public List<IFeatureConfigured> FeatureConfigurations { get; private set; }
        public Dictionary<string, string> FeaturesToDisable { get; private set; }
        public string RenderingEngine { get; private set; }

        public DriverConfig(
            bool isLogEnabled = false,
            string logLevel = "information",
            bool isDumpEnabled = false,
            int pdcTimeout = 60,
            double rasterizationMaxMemUsage = 0.8,
            double bandMaxMemUsage = 0.8,
            int rasterizationMaxThreads = 32,
            List<IFeatureConfigured> featureConfingList = null,
            string renderingEngine = null,
            string commandLine_PrinterName = null)
        {
            this.IsLogEnabled = isLogEnabled;
            this.LogLevel = logLevel;
            this.IsDumpEnabled = isDumpEnabled;
            this.PDC_Timeout = pdcTimeout;
            this.RasterizationMaxMemUsage = rasterizationMaxMemUsage;
            this.BandMaxMemUsage = bandMaxMemUsage;
            this.RasterizationMaxThreads = rasterizationMaxThreads;
            this.CommandLine_PrinterName = commandLine_PrinterName;
            // A null list becomes an empty one, so the query below never runs on null and
            // FeaturesToDisable is then empty.
            this.FeatureConfigurations = featureConfingList ?? new List<IFeatureConfigured>();
            // Keeps only Disable entries and maps FeatureName to OptionName; for example, entries
            // ("A", Disable, "x") and ("B", another kind, "y") give {"A": "x"}. Two Disable
            // entries with the same FeatureName make ToDictionary throw ArgumentException.
            FeaturesToDisable = FeatureConfigurations.Where(f => f.Configuration == ConfigurationKind.Disable)
                                                    .ToDictionary(f => f.FeatureName, f => f.OptionName);
            this.RenderingEngine = renderingEngine;
        }
    }
}
