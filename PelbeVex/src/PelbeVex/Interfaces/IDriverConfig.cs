/*
 * Read-only driver settings: logging, dumps, timeout, memory and thread limits, rendering engine,
 * and per-feature lists for disabling and configuring features.
 */
using System.Collections.Generic;

namespace PelbeVex.Interfaces
{
    public interface IDriverConfig
    {
        bool IsLogEnabled { get; }

        string LogLevel { get; }

        bool IsDumpEnabled { get; }

        int PDC_Timeout { get; }

        string CommandLine_PrinterName { get; }

        double RasterizationMaxMemUsage { get; }

        double BandMaxMemUsage { get; }

        int RasterizationMaxThreads { get;}

        Dictionary<string, string> FeaturesToDisable { get; }

        List<IFeatureConfigured> FeatureConfigurations { get; }

        string RenderingEngine { get; }
    }
}
