/*
 * Shows a localized printer error toast through an injected toast loader. ShowToast fills the
 * localized error message template with the localized support and contact us strings. It places
 * that text in toast XML with a localized title, an image and two foreground buttons whose
 * arguments are 'contact' and 'support', then hands the XML to the loader. It returns true once
 * Show returns, and false after logging any exception from formatting, lookup or showing.
 */
using System;
using IXVEVO.PSA.PSALib.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.PSALib.Utilities
{
    /// <summary>
    /// Represents a toast notification that is displayed when a printer error status is detected.
    /// </summary>
    public class PrinterErrorStateToast : IToast
    {
        /// <summary>
        /// The loader is the only dependency kept. The localization service and logger are supplied
        /// on each call.
        /// </summary>
        private IToastLoaderWrapper toastLoader;

        public PrinterErrorStateToast(IToastLoaderWrapper toastLoaderWrapper)
        {
            this.toastLoader = toastLoaderWrapper;
        }

        /// <summary>
        /// Shows the toast with ToastLoaderWrapper.
        /// </summary>
        public bool ShowToast(ILocalizationService localizationService, IPSALogger log)
        {
            try
            {
                // The template's placeholders take {0} as the support text and {1} as the contact
                // us text. A template that uses a higher index makes string.Format throw, which
                // ends in the catch.
                string message = string.Format(
                    localizationService.GetString("IDS_HP_CLICK_DRIVER_PRINTER_ERORR_MESSAGE"),
                    localizationService.GetString("IDS_HP_CLICK_DRIVER_SUPPORT"),
                    localizationService.GetString("IDS_TOAST_BUTTON_CONTACT_US"));

                string toastXml = "<toast launch=\"app-defined-string\" duration=\"long\">" +
                    "<visual><binding template =\"ToastGeneric\">" +
                    "<text>" + localizationService.GetString("IDS_HP_CLICK_DRIVER_PRINTER_ERROR") + "</text>" +
                    "<text>" + message + "</text>" +
                    "<image placement='appLogoOverride' src='Utilities/Images/PrinterError.png'/>" +
                    "</binding></visual>" +
                    "<actions >" +
                    "<action activationType=\"foreground\" content = '" + localizationService.GetString("IDS_TOAST_BUTTON_CONTACT_US") + "' arguments = 'contact' /> " +
                    "<action activationType=\"foreground\" content = '" + localizationService.GetString("IDS_HP_CLICK_DRIVER_SUPPORT") + "' arguments = 'support' />" +
                    "</actions ></toast>";

                toastLoader.Show(toastXml);

                return true;
            }
            catch (Exception ex)
            {
                log.E("PrinterErrorStateToast.ShowToast: " + ex.Message);
                return false;
            }
        }
    }
}
