using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using IXVEVO.PSA.PSALib.Interfaces;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using RalbeTia;
using WinRT;

namespace GarraRo.View
{
    /// <summary>
    ///     SurveyView class
    /// </summary>
    public sealed partial class SurveyView : Window
    {
        private readonly IPSALogger _log;
        private readonly ISurveyUtilities _surveyUtilities;

        /// <summary>
        /// Window that shows the survey page in a WebView2; the address comes from the survey
        /// utilities when the window is first activated.
        /// </summary>
        public SurveyView(IPSALogger logger, ISurveyUtilities surveyUtilities)
        {
            _log = logger;
            _surveyUtilities = surveyUtilities;
            InitializeComponent();
            Activated += OnActivated;
        }

        private void OnActivated(object sender, WindowActivatedEventArgs args)
        {
            // Loads the survey address only once, so returning focus to the window keeps the page;
            // a null or relative result makes the Uri constructor throw here.
            if (SurveyWebView.Source == null)
            {
                SurveyWebView.Source = new Uri(_surveyUtilities.GetURI());
            }
        }
    }
}
