using System;
using Windows.Data.Xml.Dom;
using BIDIManager.Templates;
using PDCManager.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using RalbeTia;
namespace PDCManager.PDCFeatureHandlers
{
  /// <summary>
  /// Defines default values for features PagesPerSheet and PageSheetOrder.
  /// </summary>
  public class JobPageOrderFeatureHandler : IPDCFeatureHandler
  {
    private readonly IPSALogger _log;
    private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;

    public JobPageOrderFeatureHandler(IPSALogger log, IXmlPrintDeviceCapabilitiesWrapper pdcWrapper)
    {
      _log = log;
      _pdcWrapper = pdcWrapper;
    }
    /// <summary>
    /// Updates the PageOrderFeatureHandlerPDC nodes if default options are wrong.
    /// </summary>
    /// <param name="pdc"> The Print Device Capabilities XML document. </param>
    /// <param name="ippBidiData"> bidiData data structure </param>
    /// <param name="printerName"> The printer name </param>
    /// <param name="strDefaultPdl"> PDL out parameter: not modified =  "" </param>
    public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
    {
      _log.I(() => "JobFolderStyleHandler() Started");
      try
      {
        _pdcWrapper.Initialize(pdc);
        // The actual default corrections are left to the wrapper; this handler only initializes it
        // and logs any failure.
        _pdcWrapper.FixJobPageOrderDefaults();
      }
      catch (System.Exception e)
      {
        _log.E(() => e.Message, () => e);
      }
      _log.I(() => "JobFolderStyleHandler() Ended");
    }
  }
}
