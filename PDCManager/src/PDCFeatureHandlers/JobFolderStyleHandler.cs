using IXVEVO.PSA.PrintSchema.Namespaces;
using PDCManager.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using Windows.Data.Xml.Dom;
using BIDIManager.Templates;
namespace PDCManager.PDCFeatureHandlers
{
    public class JobFolderStyleHandler : IPDCFeatureHandler
    {
        /// <summary>
        /// Logger 
        /// </summary>
        private readonly IPSALogger _log;
        /// <summary>
        /// Helper class to manage the PDC XML 
        /// </summary>
        private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;
        /// <summary>
        /// Localization Translations Manager 
        /// </summary>
        private readonly IIppTranslationsManager _translationsManager;
        /// <summary>
        /// JobFolderStyleHandler Constructor
        /// </summary>
        /// <param name="log"></param>
        /// <param name="pdcWrapper"></param>
        /// <param name="translationsManager"></param>
        public JobFolderStyleHandler(IPSALogger log, IXmlPrintDeviceCapabilitiesWrapper pdcWrapper, IIppTranslationsManager translationsManager)
        {
            _log = log;
            _pdcWrapper = pdcWrapper;
            _translationsManager = translationsManager;
        }
        /// <summary>
        /// Adds the IXVEVO features with necessary print device capabilities combined with options of the printer 
        /// </summary>
        /// <param name="pdc"> The Print Device Capabilities XML document. </param>
        /// <param name="ippBidiData"> bidiData data structure </param>
        /// <param name="printerName"> The printer name </param>
        /// <param name="strDefaultPdl"> PDL out parameter: not modified =  "" </param>
        public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
        {
            _log.I(() => "JobFolderStyleHandler() Started");
            // The wrapper is initialized before the early return on an empty list, but the PDC is
            // not modified in that case.
            _pdcWrapper.Initialize(pdc);
            // A translation setup failure is only logged, and processing continues with
            // untranslated folding style names.
            try
            {
                _translationsManager.Initialize(ippBidiData.PrinterStringsLocalizationsList);
            }
            catch (System.Exception e)
            {
                _log.E(() => e.Message, () => e);
            }
            if (ippBidiData.FoldingStylesList.Count <= 0)
            {
                _log.W("No folding styles on this printer model");
                _log.I(() => "JobFolderStyleHandler() End");
                return;
            }
            // The folder style node is created when missing and then cleared, so options from an
            // earlier run are replaced, not appended to.
            IXmlJobFolderStylePdcNode folderStyleOption = _pdcWrapper.FetchOrCreateFolderStyleNode();
            try
            {
                folderStyleOption.CleanChildNodes();
                //For oak, there is no need to add the "UserPrinterDefault" option
                if (ippBidiData.FoldingStylesList.Count != 1)
                {
                    // Add the "UsePrinterDefault" option - BWA requires this option to always
                    // be present
                    folderStyleOption.AddItem("hp:UsePrinterDefault", "true", "hp:DisplayString", "UsePrinterDefault");
                }
                foreach (System.Collections.Generic.KeyValuePair<string, BIDIManager.FoldingStylesTemplate> kvp in ippBidiData.FoldingStylesList)
                {
                    //Search the (key)foldingStyle in the localization Tokens
                    //If there isn't a translation for the foldingStyle, show the foldingStyle value returned by BIDI
                    string localizedName = _translationsManager.GetIppTranslation(kvp.Key);
                    // A null, empty or whitespace-only translation falls back to the raw key, e.g.
                    // "z-fold" is shown as "z-fold".
                    if (string.IsNullOrEmpty(localizedName?.Trim()))
                    {
                        localizedName = kvp.Key;
                    }
                    // Every reported style is added as a non-default option under the "hp:" prefix
                    // using its raw key.
                    folderStyleOption.AddItem("hp:" + kvp.Key, "false", "hp:DisplayString", localizedName);
                }
            }
            catch (System.Exception e)
            {
                _log.E(() => e.Message, () => e);
            }
            _log.I(() => "JobFolderStyleHandler() End");
        }
    }
}
