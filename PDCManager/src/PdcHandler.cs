using Windows.Data.Xml.Dom;
using BIDIManager.Templates;
using PDCManager.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using Windows.Storage;

namespace PDCManager;

/// <summary>
/// Runs every injected feature handler over one shared PDC document, persists it, and can write a
/// debug copy.
/// </summary>
public class PdcHandler : IPdcHandler
{
    private readonly XmlDocument _pdc;
    private readonly IPSALogger _log;
    private readonly ICommonUtil _objCommonUtil;
    private readonly IEnumerable<IPDCFeatureHandler> _features;
    private readonly bool _isDump;
    private readonly IXmlManager _xmlManager;
    private string _strDefaultPdl = string.Empty;

    public PdcHandler(XmlDocument pdcObj, ICommonUtil commonUtil, IPSALogger logger, IEnumerable<IPDCFeatureHandler> features, bool isDump, IXmlManager xmlManager)
    {
        _log = logger;
        _pdc = pdcObj;
        _objCommonUtil = commonUtil;
        _features = features;
        _isDump = isDump;
        _xmlManager = xmlManager;

        // Later handlers create elements with the hp prefix, so the root must declare it before
        // any of them run; an existing declaration is left as it is.
        if (string.IsNullOrEmpty(_pdc.DocumentElement.GetAttribute("xmlns:hp")))
        {
            _pdc.DocumentElement.SetAttribute("xmlns:hp", "http://schemas.hp.com/ptpc/2006/1");
        }
    }

    /// <summary>
    /// PDC Update
    /// </summary>
    /// <param name="strPrinterName"></param>
    /// <param name="ippBidiData"></param>
    /// <returns></returns>
    public bool UpdatePdc(string strPrinterName, BidiDataTemplate ippBidiData)
    {
        bool result = false;
        try
        {
            //Log Msg
            _log.I(() => "UpdatePDC() Started");

            // IF ANY NEW FEATURE COMES,IT SHOULD BE DECLARED IN PDC SCHEMA. OTHERWISE, PDC MANAGER
            // WILL NOT UPDATE THAT FEATURE.

            foreach (var handler in _features)
            {
                // Handlers run in enumeration order against the same document, so a handler sees
                // nodes added by the ones before it, and all of them share one default PDL string
                // by reference.
                handler.Update(_pdc, ippBidiData, strPrinterName, ref _strDefaultPdl);
            }

            // Set result to true since atleast the method ran
            // It will always come true
            result = true;

            // The document is persisted only after every handler has run; if a handler throws,
            // nothing is saved and the method returns false.
            _objCommonUtil.SavePDCdocument(_pdc, strPrinterName);

            if (_isDump)
            {
                // The dump is not awaited, so the result returns before the debug file is written,
                // and its failures are only logged inside SavePdc.
                _ = SavePdc(_pdc, "ModifiedPDC.xml");
            }
        }
        catch (Exception ex)
        {
            //Log Msg
            _log.E(() => ex.Message, () => ex);
        }

        //Log Msg
        _log.I(() => "UpdatePDC() End");
        // True only when all handlers and the save completed without throwing.
        return result;
    }

    /// <summary>
    /// Save PDC.
    /// </summary>
    /// <param name="updatedXmlDoc">Updated PDC</param>
    /// <param name="fileName">Name of the file to be saved.</param>
    /// <returns></returns>
    private async Task SavePdc(XmlDocument updatedXmlDoc, string fileName)
    {
        try
        {
            //Save a copy of modified PDC
            StorageFile updatedXmlPath = await ApplicationData.Current.LocalFolder.CreateFileAsync(fileName, CreationCollisionOption.ReplaceExisting);
            // ReplaceExisting means each dump overwrites the previous file of the same name in the
            // app's local folder.
            _xmlManager.SaveXml(updatedXmlDoc, updatedXmlPath.Path);
        }
        catch (Exception ex)
        {
            _log.E(ex);
        }
    }
}
