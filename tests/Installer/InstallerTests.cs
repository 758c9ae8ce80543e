using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Installation;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;

namespace IXVEVO.PSA.Tests.Installer;

/// <summary>Job 14 (installer), the parts that touch no WPF type: wizard steps, message box, promotions.</summary>
public class InstallerTests
{
    [Fact]
    public void Wizard_walks_from_connection_type_to_the_components_of_the_chosen_process()
    {
        var vm = new WizardFirstInstallationVM { Address = "localhost" };

        vm.NextCommand.Execute(null);
        Assert.Equal(HPDIIStepWizard.DiscoveryPrinters, vm.SelectWizard);
        Assert.Equal(new[] { "localhost" }, vm.NetworkPrinters);

        vm.NextCommand.Execute(null);
        Assert.Equal(HPDIIStepWizard.DiscoveryPrinters, vm.SelectWizard);

        vm.SelectedPrinter = vm.NetworkPrinters[0];
        vm.NextCommand.Execute(null);
        vm.TypeOfProcess = HPDIITypeOfProcess.Upgrade;
        vm.NextCommand.Execute(null);
        Assert.Equal(HPDIIStepWizard.ComponentsToUpgrade, vm.SelectWizard);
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

        Assert.Empty(vm.NetworkPrinters);
        Assert.True(closeAsked);
        Assert.True(vm.CanExecuteCancelling());
        vm.CancelInstallingProcess();
        Assert.False(vm.CanExecuteCancelling());
    }

    [Fact]
    public void Message_box_records_the_button_pressed_and_asks_to_close()
    {
        var vm = new InstallerMessageBoxVM("Continue?", "Installer", HPDIIMessageBoxType.Warning, HPDIIButtonBoxType.YesNo);
        int closeAsked = 0;
        vm.CloseMessageBoxForm += (s, e) => closeAsked++;
        Assert.True(vm.No);

        vm.YesCommand.Execute(null);

        Assert.True(vm.Yes);
        Assert.False(vm.No);
        Assert.False(vm.Ok);
        Assert.False(vm.Close);
        Assert.Equal(1, closeAsked);
    }

    [Fact]
    public void Message_box_button_type_comes_from_the_last_load()
    {
        var vm = new InstallerMessageBoxVM("a", "b", HPDIIMessageBoxType.Error, HPDIIButtonBoxType.YesNo);

        vm.LoadComponentsMessageBox("Done", "Installer", HPDIIMessageBoxType.Info, HPDIIButtonBoxType.ContinueCancel);

        Assert.Equal(("Done", "Installer", HPDIIMessageBoxType.Info), (vm.Message, vm.WindowTitle, vm.MessageBoxType));
        Assert.True(vm.IsButtonTypeContinueCancel);
        Assert.False(vm.IsButtonTypeYesNo || vm.IsButtonTypeOk || vm.IsButtonTypeClose || vm.IsButtonTypeYesCancel);
    }

    [Theory]
    [InlineData("smartapp2", HPDIIPromotionType.SmartApp)]
    [InlineData("MachanPromo", HPDIIPromotionType.Machan)]
    [InlineData("HPSA", HPDIIPromotionType.HPSA)]
    [InlineData("Other", HPDIIPromotionType.Unknown)]
    public void Promotion_type_is_the_case_insensitive_prefix_of_its_id(string id, HPDIIPromotionType expected)
    {
        LoadPromotions(id);

        Assert.Equal(expected, new PromotionConfiguration(id).PromotionType);
    }

    [Fact]
    public void Promotion_with_an_id_not_configured_is_refused()
    {
        LoadPromotions("HPSA");

        Assert.Throws<InvalidOperationException>(() => new PromotionConfiguration("SmartApp"));
    }

    [Fact]
    public void Promotion_texts_switch_to_the_installed_keys_and_details_stop_at_the_first_gap()
    {
        LoadPromotions("HPSA");
        var promotion = new PromotionConfiguration("HPSA");
        Assert.Equal(("Get it", "Header"), (promotion.Title, promotion.Header));
        Assert.Equal(new[] { "one", "two" }, promotion.Details);

        promotion.IsInstalled = true;

        Assert.Equal("Installed", promotion.Title);
        Assert.Equal(new[] { "done" }, promotion.Details);
    }

    private static void LoadPromotions(string id)
    {
        string path = Path.Combine(Path.GetTempPath(), "InstallerConfiguration.xml");
        File.WriteAllText(path, "<ConfigData><PromotionList><Promotion><Id>" + id + "</Id><Url>https://example.com/</Url><Time>5</Time></Promotion></PromotionList></ConfigData>");
        ConfigManager.Deserialize<ConfigData>(path);
        ServiceLocator.RegisterService<ILiteralStringLocator>(new Literals());
    }

    private sealed class Literals : ILiteralStringLocator
    {
        private static readonly Dictionary<string, string> texts = new()
        {
            { "litHPSATitle", "Get it" }, { "litHPSAHeader", "Header" },
            { "litHPSADetails1", "one" }, { "litHPSADetails2", "two" }, { "litHPSADetails4", "four" },
            { "litHPSAInstalledTitle", "Installed" }, { "litHPSAInstalledDetails1", "done" },
        };

        public string GetStringNames(string key) => texts.TryGetValue(key, out var text) ? text : string.Empty;
    }
}
