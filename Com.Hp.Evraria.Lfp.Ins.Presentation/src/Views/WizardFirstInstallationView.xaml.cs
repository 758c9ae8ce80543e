/*
 * Window that hosts the first-installation wizard and has its own title bar for dragging,
 * minimizing and closing. Its handlers expect the DataContext to be a WizardFirstInstallationVM.
 * The view model decides when closing is allowed. The Closing handler cancels a close request
 * while cancelling is not permitted, and stops the installation when one is running. The view
 * model can also ask for the window to close through CloseWizardWindow, which may be raised off
 * the UI thread, so CloseForm moves that request onto the dispatcher.
 */
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Views
{
    /// <summary>
    /// Interaction logic for WizardFirstInstallationView.xaml
    /// </summary>
    public partial class WizardFirstInstallationView : Window
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public WizardFirstInstallationView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public WizardFirstInstallationView(WizardInstallationBase viewModel)
        {
            InitializeComponent();
            // Only this constructor subscribes these handlers, so a window built with the
            // parameterless constructor has no close gating and no close request from the view
            // model.
            this.Closing += new CancelEventHandler(WizardFirstInstallationView_Closing);
            if (viewModel != null)
            {
                viewModel.CloseWizardWindow += (s, e) => { this.CloseForm(); };
            }
        }

        /// <summary>
        /// Responds when the user click on the Button "Finish".
        /// </summary>
        /// <param name="sender">Object who generates the event.</param>
        /// <param name="e">Event parameters.</param>
        public void OnClickClose(object sender, RoutedEventArgs e)
        {
            (this.DataContext as WizardFirstInstallationVM).SetExitCode();
            // Close raises Closing, so the Closing handler still decides whether the window
            // actually closes.
            this.Close();
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Restricting dragging to a single click leaves double clicks free. DragMove needs the
            // left button to be pressed, and this event provides that.
            if (e.ClickCount == 1)
            {
                this.DragMove();
            }
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Routes the title-bar close through the same path as Finish, so the exit code is set
            // before closing.
            this.OnClickClose(sender, e);
        }

        private void CloseForm()
        {
            // Re-queues itself on the UI thread at Input priority and returns, so the rest of the
            // method always runs on the dispatcher thread.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => { this.CloseForm(); }));
                return;
            }
            // A close request that arrives during installation is dropped rather than queued.
            if (!(this.DataContext as WizardFirstInstallationVM).IsInstallingInProgress)
            {
                if (this.Dispatcher.CheckAccess())
                {
                    this.Close();
                }
                else
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => { this.Close(); }));
                }
            }
        }

    private void WizardFirstInstallationView_Closing(object sender, CancelEventArgs e)
    {
        var vm = this.DataContext as WizardFirstInstallationVM;
        var isCloseButton = vm.IsCloseButtonClicked;
        // The close goes ahead with no further checks when the close-button flag is set or the
        // wizard is on one of these four steps.
        if (!isCloseButton && vm.SelectWizard != HPDIIStepWizard.RegisterCompleted
            && !isCloseButton && vm.SelectWizard != HPDIIStepWizard.CommandsNotFoundCompleted
            && !isCloseButton && vm.SelectWizard != HPDIIStepWizard.DependencyFromServiceFile
            && !isCloseButton && vm.SelectWizard != HPDIIStepWizard.DependencyFromStaticMapping)
        {
            // If cancelling is allowed but nothing is installing, the window simply closes. If an
            // installation is running, the close is held back and the installation is cancelled
            // instead.
            if (vm.CanExecuteCancelling())
            {
                if (vm.IsInstallingInProgress)
                {
                    e.Cancel = true;
                    vm.CancelInstallingProcess();
                }
            }
            else
            {
                // When the view model does not allow cancelling, the window stays open.
                e.Cancel = true;
            }
        }
        }
    }
}
