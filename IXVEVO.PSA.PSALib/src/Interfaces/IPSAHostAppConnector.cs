/*
 * Declares the contracts between the print support app and a host application. A factory hands out
 * a connector, and the connector opens a survey flow from a print deferral plus a survey helper.
 * That helper decides whether a survey is due, records the last survey date and builds the survey
 * address. A toast contract shows a localized notification, and an enum holds a three-state user
 * consent.
 */
using PelbeVex;
using PelbeVex.Interfaces;
using Windows.Foundation;
namespace IXVEVO.PSA.PSALib.Interfaces
{
    #region IPSAHostAppConnectorFactory

    public interface IHostAppConnectorFactory
    {
        IPSAHostAppConnector GetHostApplication();
    }

    #endregion

    #region IPSAHostAppConnector

    public interface IPSAHostAppConnector
    {
        /// <summary>
        /// This function opens the survey based on the configuration
        /// </summary>
        /// <param name="deferral"></param>
        /// <param name="surveyUtilities"></param>
        void OpenSurveyFlow(Deferral deferral, ISurveyUtilities surveyUtilities);
    }

    #endregion

    #region ISurveyHelper

    public interface ISurveyUtilities
    {
        bool IsNeeded { get; set; }
        string PrinterName { get; set; }
        /// <summary>
        /// When these methods are called through this interface, needsWriteLastDate defaults to
        /// true. PSAInterface passes false so that a check alone leaves the stored survey date
        /// unchanged.
        /// </summary>
        System.Threading.Tasks.Task<bool> checkNPSSurveyAsync(bool needsWriteLastDate = true);
        bool checkNPSSurvey(bool needsWriteLastDate = true);
        void WriteDate(bool needsWriteLastDate = true);
        System.Threading.Tasks.Task WriteDateAsync(bool needsWriteLastDate = true);
        string GetURI();
    }

    #endregion

    #region IToast

    public enum PSAHostAppUserConsent
    {
        NotSet,
        OptIn,
        OptOut
    }

    public interface IToast
    {
        bool ShowToast(ILocalizationService localizationService, RalbeTia.IPSALogger log);
    }

    #endregion
}
