/*
 * Drives the installer's first-install wizard view model through its Next and Cancel commands and
 * checks which step it moves to and what it lists. Also loads the shipped installer configuration
 * through ConfigManager.
 */
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;

namespace IXVEVO.PSA.Tests.Installer;

/// <summary>Job 14 (installer), the parts that touch no WPF type: wizard steps, the shipped configuration.</summary>
public class InstallerTests
{
    [Fact]
    public void Wizard_walks_from_connection_type_to_the_components_of_the_chosen_process()
    {
        var vm = new WizardFirstInstallationVM { Address = "localhost" };

        // With the address localhost, the first Next goes to printer discovery and lists exactly
        // that address.
        vm.NextCommand.Execute(null);
        Assert.Equal(HPDIIStepWizard.DiscoveryPrinters, vm.SelectWizard);
        Assert.Equal(new[] { "localhost" }, vm.NetworkPrinters);

        // Next with no printer selected stays on the discovery step.
        vm.NextCommand.Execute(null);
        Assert.Equal(HPDIIStepWizard.DiscoveryPrinters, vm.SelectWizard);

        vm.SelectedPrinter = vm.NetworkPrinters[0];
        vm.NextCommand.Execute(null);
        vm.TypeOfProcess = HPDIITypeOfProcess.Upgrade;
        vm.NextCommand.Execute(null);
        Assert.Equal(HPDIIStepWizard.ComponentsToUpgrade, vm.SelectWizard);
        // When the process type is Upgrade, the following step lists components, and all of them
        // start selected.
        Assert.All(vm.Components, c => Assert.True(c.IsSelected));
    }

    [Fact]
    public void Wizard_lists_no_printer_for_an_address_that_does_not_resolve_and_cancel_asks_to_close()
    {
        var vm = new WizardFirstInstallationVM { Address = "no such printer" };
        bool closeAsked = false;
        vm.CloseWizardWindow += (s, e) => closeAsked = true;

        vm.NextCommand.Execute(null);
        vm.CancelCommand.Execute(null);

        // An address that does not resolve leaves the printer list empty. Cancel raises
        // CloseWizardWindow instead of closing anything itself.
        Assert.Empty(vm.NetworkPrinters);
        Assert.True(closeAsked);
        Assert.True(vm.CanExecuteCancelling());
        vm.CancelInstallingProcess();
        // CanExecuteCancelling is true until CancelInstallingProcess is called, and false after
        // it.
        Assert.False(vm.CanExecuteCancelling());
    }

    [Fact]
    public void Shipped_configuration_is_read_from_config_one_folder_up_with_its_product_and_version()
    {
        // The configuration file is looked up in a config folder one level above the test
        // binaries.
        ConfigManager.Deserialize<ConfigData>(Path.Combine(AppContext.BaseDirectory, "..", "config", "InstallerConfiguration.xml"));

        Assert.False(string.IsNullOrEmpty(ConfigManager.ConfigData.Product) || string.IsNullOrEmpty(ConfigManager.ConfigData.Version));
    }
}
