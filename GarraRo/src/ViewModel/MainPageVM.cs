/*
 * Supplies display strings for a printer summary page. Labels come from the localization service
 * by resource key, printer details come from the click-driver helper, and each getter recomputes
 * its value on every read. The constructor stores the helper only when a printer name is given and
 * then calls its queryIppRequestList, so with no name the printer fields fall back to defaults or
 * stay empty.
 */
using IXVEVO.PSA.V4.Shared.Util;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using PelbeVex.Interfaces;
using System;

namespace GarraRo.ViewModel 
{
    internal class MainPageVM
    {
        IClickDriverIppHelper clickDriverIppHelper;
        ILocalizationService _localizationService;
        string m_printerName;
        public string ExperienceTitle
        {
            get
            {
                return _localizationService.GetString("IDS_CAROUSEL_EXPERIENCE_TITLE");
            }
        }

        public string AppsTitle
        {
            get
            {
                return _localizationService.GetString("IDS_CAROUSEL_APPS_TITLE");
            }
        }

        public string ExperienceText
        {
            get
            {
                return _localizationService.GetString("IDS_CAROUSEL_EXPERIENCE_TEXT");
            }
        }

        public string AppsText
        {
            get
            {
                return _localizationService.GetString("IDS_CAROUSEL_APPS_TEXT");
            }
        }
        public Uri PrinterImage
        {
            get
            {
                // With no helper or a null Icon the fixed fallback address is used; an Icon that
                // is not an absolute URI string makes the Uri constructor throw.
                return new Uri(clickDriverIppHelper?.Icon ?? "https://www.printer-vendor.example/" );
            }
        }
        public string PrinterModelText
        {
            get
            {
                return clickDriverIppHelper?.Model ??"PSA Test";
            }
        }

        public string HostNamePrinterModelText
        {
            get
            {
                return m_printerName;
            }
        }

        public string IPAddressHostNameText
        {
            get
            {
                // String concatenation treats a null operand as empty, so with no helper this
                // yields the localized label alone; the firmware and driver lines behave the same
                // way.
                return _localizationService.GetString("IDS_IP_HOSTNAME") + clickDriverIppHelper?.Address;
            }
        }
        public string FirmwareText
        {
            get
            {
                return _localizationService.GetString("IDS_FIRMWARE") + clickDriverIppHelper?.FirmwareVersion;
            }
        }
        public string ClickDriverText
        {
            get
            {
                return _localizationService.GetString("IDS_CLICK_DRIVER_VERSION") + clickDriverIppHelper?.DriverVersion;
            }
        }

        public MainPageVM(IClickDriverIppHelper ippHelper, string printerName, ILocalizationService localizationService)
        {
            _localizationService = localizationService;
            // An empty name leaves the printer fields null, so only the localized labels are shown.
            if (string.IsNullOrEmpty(printerName))
                return;

            m_printerName = printerName;
            // The helper is assigned before the query call, which runs once here rather than on
            // each property read.
            clickDriverIppHelper = ippHelper;
            clickDriverIppHelper.queryIppRequestList();

        }
    }
    
}
