using System;
using Windows.Data.Xml.Dom;
using BIDIManager.Templates;
using IXVEVO.PSA.PrintSchema.Namespaces;
using PDCManager.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
namespace PDCManager.PDCFeatureHandlers
{
  /// <summary>
  /// Generates JobBidiValues PDC feature
  /// </summary>
  public class JobBidiValuesHandler : IPDCFeatureHandler
  {
    /// <summary>
    ///Log  
    /// </summary>
    private readonly IPSALogger _log;
    /// <summary>
    /// XmlManager to wrap xml 
    /// </summary>
    private readonly IXmlManager _xmlManager;

    private readonly IStringWrapper _string;
    public JobBidiValuesHandler(IPSALogger log, IStringWrapper stringWrapper, IXmlManager xmlManager)
    {
      _log = log;
      _xmlManager = xmlManager;
      _string = stringWrapper;
    }
    /// <summary>
    /// Updates the IXVEVO features with necessary print device capabilities combined with options of the printer 
    /// </summary>
    /// <param name="pdc"> The Print Device Capabilities XML document. </param>
    /// <param name="ippBidiData"> bidiData data structure </param>
    /// <param name="printerName"> The printer name </param>
    /// <param name="strDefaultPdl"> PDL out parameter: not modified = "" </param>
    public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
    {
      try
      {
        _log.I(() => "AddJobJobBidiPrivateFeature() Started");
        var pdcWrapper = _xmlManager.WrapXml<IXmlPrintDeviceCapabilitiesWrapper>(pdc);
        var strCID = ippBidiData.DeviceCID;
        // An empty or null CID falls back to "Product_Unknown", so the JobBidiValues feature is
        // always added with a non-empty display name.
        if (_string.IsNullOrEmpty(strCID))
        {
          strCID = "Product_Unknown";
        }
        _log.I(() => "CID: " + strCID);
        AddJobBidiValuesFeature(pdcWrapper, strCID);
      }
      catch (Exception e)
      {
        _log.E(() => e);
      }
      _log.I(() => "AddJobJobBidiPrivateFeature() Ended");
    }
    /// <summary>
    /// Adds the JobBidiValues feature with the CID option, whose display name is the device CID.
    /// </summary>
    /// <param name="pdcWrapper"> The print device capabilities Xml</param>
    /// <param name="strCID"> The device CID </param>
    private static void AddJobBidiValuesFeature(IXmlPrintDeviceCapabilitiesWrapper pdcWrapper, string strCID)
    {
      // AddFeatureNode is called without checking for an existing feature, so repeated updates on
      // the same document may add it more than once.
      pdcWrapper.AddFeatureNode(Namespaces.PSNS.Ns0000.JobBidiValues).
        AddOption(Namespaces.PSNS.Ns0000.CID, false).
        AddScoredProperty(Namespaces.PSNS.Psk.DisplayName, strCID, "xsd:string");

    }
  }
}
