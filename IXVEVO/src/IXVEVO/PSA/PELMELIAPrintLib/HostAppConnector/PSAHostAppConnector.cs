/*
 * Opens the survey flow in its own window. A SurveyView built from the logger and the given survey
 * utilities goes to the wrapper factory, which wraps it as the current window. That window is
 * handed to the print job window manager and then activated. The deferral argument is not touched
 * here.
 */
using IXVEVO.PSA.PSALib.Interfaces;
using GarraRo.View;
using RalbeTia;
using Windows.Foundation;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.PELMELIAPrintLib.HostAppConnector
{
    public class PSAHostAppConnector : IPSAHostAppConnector
    {
        private readonly IPSALogger _log;
        private readonly IPrintJobWindowManager _printJobWindowManager;
        private readonly IWrapperFactory _wrapperFactory;

        public PSAHostAppConnector(IWrapperFactory wrapperFactory, IPrintJobWindowManager printJobWindowManager, IPSALogger log)
        {
            _wrapperFactory = wrapperFactory;
            _printJobWindowManager = printJobWindowManager;
            _log = log;
        }

        public void OpenSurveyFlow(Deferral deferral, ISurveyUtilities surveyUtilities)
        {
            var window = _wrapperFactory.CreateCurrentWindow(new SurveyView(_log, surveyUtilities));
            _printJobWindowManager.AddWindow(window);
            window.Activate();
        }
    }
}
