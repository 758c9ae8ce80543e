using System.Collections.Generic;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Namespaces;
using BIDIManager.Templates;
using PDCManager.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;
namespace PDCManager.PDCFeatureHandlers
{
  public class JobStorageHandler : IPDCFeatureHandler
  {
    /// <summary>
    /// Helper class to manage the XML from the Print Device Capabilities
    /// </summary>

    private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;

    /// <summary>
    /// Dictionary containing the Job Storage IPP Mode to Xname
    /// </summary>
    private readonly IDictionary<JobStorageMode, XName> _jobStorageSupportedModes;
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="pdcWrapper"></param>
    public JobStorageHandler(IXmlPrintDeviceCapabilitiesWrapper pdcWrapper)
    {
      _pdcWrapper = pdcWrapper;
      // Each reported JobStorageMode must have an entry here, or the lookup in AddJobStorageToPdc
      // throws KeyNotFoundException.
      _jobStorageSupportedModes = new Dictionary<JobStorageMode, XName>()
      {
        {JobStorageMode.Store, PSNS.Ns0000.PrivateSecureOff},
        {JobStorageMode.PINtoPrint, PSNS.Ns0000.PrivateSecurePINtoPrint},
        {JobStorageMode.Encryption, PSNS.Ns0000.PrivateSecureEncryptJob},
        {JobStorageMode.Delete, PSNS.Ns0000.PrivateSecureDelete}
      };
    }
    /// <summary>
    /// Updates the node of the PDC dedicated to Output Modes.
    /// </summary>
    /// <param name="pdc"> The Print Device Capabilities XML document. </param>
    /// <param name="ippBidiData"> bidiData data structure </param>
    /// <param name="printerName"> The printer name </param>
    /// <param name="strDefaultPdl">PDL out parameter: not modified = "" </param>
    public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
    {
      //Check if the ippBidiData has supported Job Storage modes
      if (!CheckJobStorageBidi(ippBidiData))
      { return; }
      //Wrap the PDC 
      _pdcWrapper.Initialize(pdc);

      //Add Job storage modes on the feature PSk:JobStoragePrivateSecure
      AddJobStorageToPdc(ippBidiData.JobStorageList);
    }
    /// <summary>
    /// The first mode the printer reports becomes the default option. Job storage IPP is always
    /// added last as a non-default option.
    /// </summary>
    private void AddJobStorageToPdc(List<JobStorageTemplate> jobStorageList)
    {
      // The feature is added without checking for an existing one, and there is no try/catch, so
      // lookup errors propagate to the caller.
      var jobStorageNode = _pdcWrapper.AddFeatureNode(PSNS.Ns0000.JobStoragePrivateSecure);

      var firstJobStorageOption = true;
      foreach (var jobStorageTemplate in jobStorageList)
      {
        jobStorageNode.AddOption(_jobStorageSupportedModes[jobStorageTemplate.Mode], firstJobStorageOption);
        firstJobStorageOption = false;
      }
      jobStorageNode.AddOption(PSNS.Ns0000.JobStoragePrivateSecureIpp, false);
    }
    /// <summary>
    /// Checks if the data on the object ippBidiData is enough to add the features.
    /// </summary>
    /// <param name="ippBidiData"></param>
    /// <returns></returns>
    private bool CheckJobStorageBidi(BidiDataTemplate ippBidiData)
    {
      return ippBidiData.JobStorageList.Count > 0;
    }
  }
}
