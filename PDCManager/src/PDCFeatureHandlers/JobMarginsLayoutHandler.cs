/*
 * Adds margin layout options to the print device capabilities document, only for printers whose
 * device property bag reports the "Dune" platform. Update loads and parses the printer's property
 * bag by name, reads its Platform value, and on a match points the PDC wrapper at the document and
 * appends three options to the JobMarginsLayout feature. Any exception is logged and swallowed, so
 * the end log line is still written.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using System;
using PDCManager.Interfaces;
using BIDIManager.Templates;
using Windows.Data.Xml.Dom;
namespace PDCManager.PDCFeatureHandlers
{
  public class JobMarginsLayoutHandler : IPDCFeatureHandler
  {
    /// <summary>
    /// Metro Helpers
    /// </summary>
    private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;

    /// <summary>
    /// Common Utility
    /// </summary>
    private readonly ICommonUtil _objCommonUtil;

    /// <summary>
    /// Log file
    /// </summary>
    private readonly IPSALogger _log;
    private readonly IXmlManager _xmlManager;
    private readonly IStringWrapper _stringWrapper;

    public JobMarginsLayoutHandler(IPSALogger log, ICommonUtil commonUtils, IXmlManager xmlManager, IStringWrapper stringWrapper,
      IXmlPrintDeviceCapabilitiesWrapper pdcWrapper)
    {
      _log = log;
      _objCommonUtil = commonUtils;
      _xmlManager = xmlManager;
      _pdcWrapper = pdcWrapper;
      _stringWrapper = stringWrapper;
    }
    public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
    {
      try
      {
        _log.I(() => "JobMarginsLayoutHandler Update Started");

        var dpb = _xmlManager.ParseXml<IXmlDevicePropertyBagWrapper>(_objCommonUtil.LoadDevicePropertyBag(printerName));
        var strPlatform = dpb.GetFeatureValue("Platform");

        if (_stringWrapper.Equals(strPlatform, "Dune", System.StringComparison.CurrentCulture))
        {
          // The wrapper is a field reused across calls, so it must be pointed at this pdc before
          // any node lookup.
          _pdcWrapper.Initialize(pdc);
          var jobMarginsOption = _pdcWrapper.GetFeatureNode(Namespaces.PSNS.Ns0000.JobMarginsLayout, true);
          // Only Standard is passed true, making it the default; ClipContentsByMargins and
          // Oversize are added as non-default choices.
          jobMarginsOption.AddOption(Namespaces.PSNS.Ns0000.Standard, true);
          jobMarginsOption.AddOption(Namespaces.PSNS.Ns0000.ClipContentsByMargins, false);
          jobMarginsOption.AddOption(Namespaces.PSNS.Ns0000.Oversize, false);
        }
      }
      catch (Exception e)
      {
        _log.E(() => e.Message, () => e);
      }
      _log.I(() => "JobMarginsLayoutHandler Update End");
    }
  }
}
