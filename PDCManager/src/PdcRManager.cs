using BIDIManager.Interfaces;
using PDCManager.Interfaces;
using RalbeTia;
using Windows.Data.Xml.Dom;
using Windows.Foundation.Metadata;
using System.Diagnostics;

namespace PDCManager;

/// <summary>
/// Coordinates fetching device bidi data and applying it to the PDC and PDR documents.
/// </summary>
public class PDCRManager : IPDCRManager
{
    private readonly IPSALogger _log;
    private readonly IPDRData _ipdrData;
    private readonly IBIDIManager _bidiMan;
    private readonly bool _isDump;

    public PDCRManager(IPDRData ipdrData, IBIDIManager bidi, IPSALogger logger, bool isDump)
    {
        _ipdrData = ipdrData;
        _log = logger;
        _isDump = isDump;
        _bidiMan = bidi;
    }

    /// <summary>
    /// This method updates PDC data based on printer IPP or SOAP attributes
    /// </summary>
    public bool UpdatePDCData(IPdcHandler pdcHandler, string printerName, out bool isPdfPassthrough)
    {
        bool result = false;
        // Assigned first so the out value is defined even when the bidi query throws.
        isPdfPassthrough = false;
        try
        {
            //Log Msg
            _log.I(() => "UpdateData() Started");

            // start a stopwatch to measure birect process
            Stopwatch stopwatchUpdateData = new Stopwatch();
            stopwatchUpdateData.Start();

            var ippBidiData = _bidiMan.GetDeviceIPPBidi(_isDump);
            // Read before the PDC update so callers get the passthrough flag even if UpdatePdc
            // later returns false.
            isPdfPassthrough = ippBidiData.PdfPassthroughSupported;

            _log.I($"PDF passthrough is supported: {isPdfPassthrough}");

            // stop the stop watch to measure bidirect GetIPPBidi Method
            stopwatchUpdateData.Stop();
            // The stopwatch covers only the bidi query, not the PDC update that follows.
            _log.I(() => "bidiProcess.GetIPPBidi() Time :" + stopwatchUpdateData.ElapsedMilliseconds.ToString());
            //Log Msg
            if (pdcHandler.UpdatePdc(printerName, ippBidiData))
            {
                result = true;
            }
        }
        catch (Exception ex)
        {
            //Log Msg
            _log.E(ex.Message, ex);
        }

        //Log Msg
        _log.I(() => "UpdateData() End");
        return result;
    }

    /// <summary>
    /// This method updates PDR data with localized string based on printer capabilities.
    /// PDR is refer from  print container mandatory to refer 
    /// </summary>
    /// <param name="pdr">PDR object</param>
    /// <returns></returns>
    public bool UpdatePDRData(XmlDocument pdr,string pdrLocale, string printerName)
    {
        bool result = false;
        try
        {
            //Log Msg
            _log.I(() => "UpdateData() Started");

            //Handler to update PDR
            if (ApiInformation.IsApiContractPresent(
                "Windows.Foundation.UniversalApiContract", 15))
            {
                // The PDR update runs only when UniversalApiContract version 15 is present;
                // otherwise the method returns false without touching the document.
                _ipdrData.UpdatePDR(pdr, pdrLocale);
                result = true;
            }
        }
        catch (Exception ex)
        {
            //Log Msg
            _log.E(ex.Message, ex);
        }

        //Log Msg
        _log.I(() => "UpdateData() End");
        return result;
    }
}
