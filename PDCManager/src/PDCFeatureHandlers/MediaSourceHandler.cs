using System;
using System.Linq;
using Windows.Data.Xml.Dom;
using BIDIManager.Templates;
using IXVEVO.PSA.PrintSchema.Namespaces;
using PelbeVex;
using PelbeVex.Helpers.Xml.Interfaces;
using System.Xml.Linq;
using PDCManager.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
namespace PDCManager.PDCFeatureHandlers
{
  /// <summary>
  /// Generates MediaSource features  
  /// </summary>
  public class MediaSourceHandler : IPDCFeatureHandler
  {
    /// <summary>
    /// For logging
    /// </summary>
    private readonly IPSALogger _log;

    /// <summary>
    /// XmlManager to wrap xml 
    /// </summary>
    private readonly IXmlManager _xmlManager;

    /// <summary>
    /// Localization Translations Manager 
    /// </summary>
    private readonly IIppTranslationsManager _translationsManager;
    private readonly IStringWrapper _stringWrapper;

    public MediaSourceHandler(IPSALogger log, IXmlManager xmlManager, IIppTranslationsManager translationsManager, IStringWrapper stringWrapper)
    {
      _log = log;
      _xmlManager = xmlManager;
      _translationsManager = translationsManager;
      _stringWrapper = stringWrapper;
    }
    /// <summary>
    /// Updates the IXVEVO features with necessary print device capabilities combined with
    /// options of the printer 
    /// </summary>
    /// <param name="pdc"> The Print Device Capabilities XML document. </param>
    /// <param name="bidiData"> bidiData data structure </param>
    /// <param name="printerName"> The printer name </param>
    /// <param name="strDefaultPdl"> PDL out parameter: not modified = "" </param>
    public void Update(XmlDocument pdc, BidiDataTemplate bidiData, string printerName, ref string strDefaultPdl)
    {
      try
      {
        _log.I(() => "MediaSourcePDC() Started");
        var pdcWrapper = _xmlManager.WrapXml<IXmlPrintDeviceCapabilitiesWrapper>(pdc);
        //Get localized strings for the media source item
        try
        {
          _translationsManager.Initialize(bidiData.PrinterStringsLocalizationsList);
        }
        catch (Exception e)
        {
          _log.E(() => e.Message, () => e);
        }
        // Existing named bins other than AutoSelect are removed first, so the options that remain
        // afterwards reflect only the current bidi report.
        var mediaSourceNode = CleanUpMediaSourceOptions(pdcWrapper);

        #region Retrieving Mediasource data from printerdata
        // Bins are added after the cleanup, so a bin that maps to AutoSelect is skipped when
        // AutoSelect survived the cleanup.
        ConfigureMediaSourceOptions(bidiData, mediaSourceNode);
        #endregion
        // This runs last, so ManualFeed is only added for Beam CIDs when no reported bin already
        // produced it.
        EnsureManualFeedOptionForBeam(bidiData, mediaSourceNode);
      }
      catch (Exception e)
      {
        _log.E(() => e.Message, () => e);
      }
      _log.I(() => "MediaSourcePDC() End");
    }

    /// <summary>
    /// Adds the ManualFeed option for Beam printers when it is not present yet.
    /// </summary>
    /// <param name="bidiData"> bidiData data structure </param>
    /// <param name="mediaSourceNode"> The JobInputBin feature node </param>
    private static void EnsureManualFeedOptionForBeam(BidiDataTemplate bidiData, IXmlPdcFeatureNode mediaSourceNode)
    {
      // The CID is checked as a member of the Beam CID collection, so an unlisted or null CID adds
      // nothing.
      if (!mediaSourceNode.Options.Any(n => n.Name.Equals(Namespaces.PSNS.Psk.ManualFeed))
        && StringConstant.BeamCID.Contains(bidiData.DeviceCID))
      {
        mediaSourceNode.AddOption(Namespaces.PSNS.Psk.ManualFeed, false);
      }
    }

    private void ConfigureMediaSourceOptions(BidiDataTemplate bidiData, IXmlPdcFeatureNode mediaSourceNode)
    {
      var optPCMap = string.Empty;
      foreach (var inputBin in bidiData.MediaSourceSupportedList.Keys)
      {
        XName optPCMapXname;
        var currentInputBin = inputBin;
        // On the Atlas platform, the "main" bin is looked up as "top". The original key is still
        // used to read the bin's data.
        if (currentInputBin.Equals("main") && IsAtlasPrinter(bidiData))
        { currentInputBin = "top"; }
        //get the corresponding unique Keyword name.
        if (FeatureMapper.optionInputBimMap.TryGetValue(currentInputBin, out optPCMap))
        {
          //check if the feature exists, add if not, and update properties anyway...
          if (!mediaSourceNode.Options.Any(n => n.Name.Equals(GetXNameFromOptPCMap(optPCMap))))
          {
            optPCMapXname = GetXNameFromOptPCMap(optPCMap);
            // AutoSelect is added as the default and gets no media properties; every other bin is
            // added as a non-default option.
            if (optPCMapXname == Namespaces.PSNS.Psk.AutoSelect)
            {
              mediaSourceNode.AddOption(Namespaces.PSNS.Psk.AutoSelect, true);
            }
            else
            {
              //adding the supported option 
              var mediaItem = mediaSourceNode.AddOption(optPCMapXname, false);
              // Adding extra PS2 properties that are in mediaTypeTemplate 
              if (!_stringWrapper.IsNullOrEmpty(bidiData.MediaSourceSupportedList[inputBin].MediaSource))
              {
                var mediaType = GetInternalMediaType(bidiData.MediaSourceSupportedList[inputBin].MediaType, out var displayName);
                mediaItem.AddProperty(Namespaces.PSNS.Psk12.mediaType, mediaType, "xsd:string");
                mediaItem.AddProperty(Namespaces.PSNS.Hp.DisplayString, displayName, "xsd:string");
                mediaItem.AddProperty(Namespaces.PSNS.Psk12.xDimension, bidiData.MediaSourceSupportedList[inputBin].XDimension.ToString(), "xsd:string");
                mediaItem.AddProperty(Namespaces.PSNS.Psk12.yDimension, bidiData.MediaSourceSupportedList[inputBin].YDimension.ToString(), "xsd:string");
                mediaItem.AddProperty(Namespaces.PSNS.Psk12.unit, bidiData.MediaSourceSupportedList[inputBin].Unit, "xsd:string");
              }
            }
          }
        }
      }
    }

    private bool IsAtlasPrinter(BidiDataTemplate bidiData)
    {
      // A property bag with no Platform value is treated as a non-Atlas printer.
      return "Atlas".Equals(bidiData.DPB.GetFeatureValue("Platform"));
    }
    /// <summary>
    /// Transforms a prefix:name format to http://fully qualified name
    /// </summary>
    /// <param name="optPCMap">Expression in the form prefix:name</param>
    /// <returns>XName with prefix expanded to the fully qualified uri.</returns>
    private XName GetXNameFromOptPCMap(string optPCMap)
    {
      //Splitting in two parts, the prefix, and the name
      //prefix has the colon removed, so we reconstruct it
      var parts = _stringWrapper.Split(optPCMap, ':',System.StringSplitOptions.RemoveEmptyEntries);
      string keyword;
      switch (parts[0])
      {
        case "psk":
          keyword = "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords";
          break;
        case "hp":
          keyword = "http://schemas.hp.com/ptpc/2006/1";
          break;
        // Any prefix other than "psk" or "hp" resolves to the v12 keyword namespace.
        default:
          keyword = "http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12";
          break;
      }
      return XName.Get(parts[1], keyword);

    }

    /// <summary>
    /// Removes all named InputBin options except AutoSelect from the Printer Capabilities Document.
    /// </summary>
    /// <param name="pdcWrapper">An instance of the IXmlPrintDeviceCapabilitiesWrapper.</param>
    private IXmlPdcFeatureNode CleanUpMediaSourceOptions(IXmlPrintDeviceCapabilitiesWrapper pdcWrapper)
    {
      var mediaSourceNode = pdcWrapper.GetFeatureNode(Namespaces.PSNS.Psk.JobInputBin, true);
      foreach (var inputBin in mediaSourceNode.Options.ToList())
      {
        // Options with no name are kept along with AutoSelect. ToList copies the options so
        // removal does not disturb the enumeration.
        if ((inputBin.Name != null)
          && (!inputBin.Name.Equals(Namespaces.PSNS.Psk.AutoSelect)))
        {
          mediaSourceNode.RemoveOption(inputBin);
        }
      }
      return mediaSourceNode;
    }
    /// <summary>
    /// Retrieving OEM Media ID if possible. This is for OIK support
    /// </summary>
    /// <param name="ippMediaType"></param>
    /// <returns></returns>
    private string GetInternalMediaType(string ippMediaType, out string displayName)
    {
      displayName = ippMediaType;
      var translatedIppMediaType = _translationsManager.GetIppTranslation(ippMediaType);
      // A known media type or a non-empty translation takes priority. The display name uses the
      // translation when there is one, otherwise the mapped type.
      if (FeatureMapper.LFPMediaTypeOptions.ContainsKey(ippMediaType) || !_stringWrapper.IsNullOrEmpty(translatedIppMediaType))
      {
        var mediaType = FeatureMapper.LFPMediaTypeOptions.ContainsKey(ippMediaType) ? FeatureMapper.LFPMediaTypeOptions[ippMediaType] : ippMediaType;
        displayName = _stringWrapper.IsNullOrEmpty(translatedIppMediaType) ? mediaType : translatedIppMediaType;
        return mediaType;
      }
      // A custom media type is accepted only with exactly one underscore, e.g.
      // "derived-my-roll_photo" splits into "derived-my-roll" and "photo".
      if (_stringWrapper.Contains(ippMediaType, "derived-", System.StringComparison.CurrentCulture))
      {
        var strQualifiedName = _stringWrapper.Split(ippMediaType, "_", System.StringSplitOptions.None);
        if (strQualifiedName.Length == 2)
        {
          _log.I(() => "Media Loaded is a custom paper");
          displayName = GetCustomDisplayName(strQualifiedName[0]);
          if (FeatureMapper.LFPMediaTypeOptions.ContainsKey(strQualifiedName[1]))
          {
            return FeatureMapper.LFPMediaTypeOptions[strQualifiedName[1]];
          }
        }
        // A custom name whose base type is not in the map also reaches this error, but it keeps
        // the display name already computed.
        _log.E("Media Loaded is a custom paper, but IPP has not a valid format");

      }
      // Unknown types are passed through unchanged as both the media type and, unless set above,
      // the display name.
      _log.E("Media Loaded is not recognised : " + ippMediaType);
      return ippMediaType;
    }
    /// <summary>
    /// Format for displaying custom medias
    /// </summary>
    /// <param name="rawCustomName"></param>
    /// <returns></returns>
    private string GetCustomDisplayName(string rawCustomName)
    {
      // For example, "derived-my-roll" becomes "my roll": the prefix is removed and dashes are
      // replaced by spaces.
      return _stringWrapper.Replace(
          _stringWrapper.Replace(rawCustomName, "derived-", string.Empty, System.StringComparison.CurrentCulture),
          '-',
          ' '
          );

    }
  }
}
