/*
 * Gives access to a print support capabilities-changed event. It reads the current device
 * capabilities and resources XML and writes updated copies back. It also sets the capabilities
 * update policy and the supported PDL passthrough content types, and takes a deferral.
 */
using System.Collections.Generic;
using Windows.Data.Xml.Dom;
using Windows.Foundation;
using Windows.Graphics.Printing.PrintSupport;

namespace PelbeVex.Wrappers.Interfaces;

public interface ICapabilitiesChangedArgsWrapper
{
    string ResourceLanguage { get; }

    Deferral GetDeferral();
    XmlDocument GetCurrentPrintDeviceCapabilities();
    void UpdatePrintDeviceCapabilities(XmlDocument updatedPdc);

    XmlDocument GetCurrentPrintDeviceResources();
    void UpdatePrintDeviceResources(XmlDocument updatedPdr);
    void SetPrintDeviceCapabilitiesUpdatePolicy(PrintSupportPrintDeviceCapabilitiesUpdatePolicy updatePolicy);
    void SetSupportedPdlPassthroughContentTypes(IEnumerable<string> supportedPdlContentTypes);
}
