using IXVEVO.PSA.PrintSchema.Namespaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PDCManager.Interfaces;
using BIDIManager.Templates;
using RalbeTia;
using Windows.Data.Xml.Dom;
namespace PDCManager.PDCFeatureHandlers
{
  /// <summary>
  /// Generates FinishingTemplates PDC
  /// </summary>
  public class FinishingTemplatesHandler : IPDCFeatureHandler
  {
    /// <summary>
    ///Logger 
    /// </summary>
    private readonly IPSALogger _log;

    /// <summary>
    /// Helper class for managing the XML from the PDC
    /// </summary>
    private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;
    #region Constructors
    public FinishingTemplatesHandler(IPSALogger log, IXmlPrintDeviceCapabilitiesWrapper pdcWrapper)
    {
      _log = log;
      _pdcWrapper = pdcWrapper;
    }
    #endregion
    #region Methods
    /// <summary>
    /// Adds the JobEnableAutoCutter feature to the PDC when the printer supports
    /// the "trim-after-pages" finishing template
    /// </summary>
    /// <param name="pdc">The XmlDocument where the Print Device Capabilities are contained.</param>
    /// <param name="ippBidiData">bidiData data structure</param>
    /// <param name="printerName">Name of the printer.</param>
    /// <param name="strDefaultPdl">PDL out parameter: not modified = ""</param>
    public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
    {
      _log.I(() => "HorizontalCutterHandler() Update started");
      // An empty FinishingTemplates list returns before the wrapper is initialized, so the PDC is
      // left untouched for printers that report no templates.
      if (ippBidiData.FinishingTemplates.Count < 1)
      {
        _log.I(() => "HorizontalCutterHandler() Update finished: No FinishingTemplates found in BidiDataTemplate");
        return;
      }
      _pdcWrapper.Initialize(pdc);
      //If the printer supports trimming and the JobEnableAutoCutter feature is not present yet.
      if (ippBidiData.FinishingTemplates.Contains("trim-after-pages") && _pdcWrapper.GetFeatureNode(Namespaces.PSNS.Ns0000.JobEnableAutoCutter, false) == null)
      {
        _log.I(() => "HorizontalCutterHandler() Update: Adding JobEnableAutoCutter feature to PDC");
        var powerModeStapleAutoOffFeature = _pdcWrapper.AddFeatureNode(Namespaces.PSNS.Ns0000.JobEnableAutoCutter);
        // On is added as the default option and Off as the non-default, so the cutter is enabled
        // unless the user turns it off.
        powerModeStapleAutoOffFeature.AddOption(Namespaces.PSNS.Ns0000.On, true);
        powerModeStapleAutoOffFeature.AddOption(Namespaces.PSNS.Ns0000.Off, false);
      }
      _log.I(() => "HorizontalCutterHandler() Update finished");
    }
    #endregion
  }
}
