/*
 * Contract for the print support application's lifecycle: build, launch and activation with
 * activation arguments, plus handling of unhandled XAML exceptions.
 */
using Windows.ApplicationModel.Activation;
using Microsoft.UI.Xaml;


namespace IXVEVO.PSA.PELMELIAPrintLib
{
    public interface IPrintSupportApplication
    {
        void OnBuild();
        void OnLaunched(IActivatedEventArgs appArgs);
        void OnActivated(IActivatedEventArgs appArgs);
        void OnUnhandledException(object sender, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e);
    }
}
