/*
 * Builds the settings dialog over ConstraintTests' capabilities, with the input-bin feature text
 * swapped for other features, and constructs single component view models over the dialog's parts.
 * The tests then check selection, visibility and item names, and each dialog is disposed through
 * using.
 */
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model;
using IXVEVO.PSA.V4.Shared.Util;
using IXVEVO.PSA.V4.Shared.ViewModel.Components;
using PelbeVex.Wrappers;

namespace IXVEVO.PSA.Tests.DCALib;

/// <summary>
/// Job 7's setting components, built over the dialog's part view models as ComponentViewModelDictionary builds them.
/// </summary>
public class ComponentTests
{
    /// <summary>
    /// Open substitutes features with string.Replace, so this text must match ConstraintTests.Caps
    /// exactly; otherwise nothing is replaced and the test bins remain.
    /// </summary>
    static readonly string Bins = ConstraintTests.Feature("psk:JobInputBin", ConstraintTests.Option("psk:Roll1", "ns0000:Glossy"), ConstraintTests.Option("psk:Roll2", "psk:Plain"));

    /// <summary>The dialog over the test capabilities with these features in place of the input bins.</summary>
    static Dialog Open(string features) => new Dialog(ConstraintTests.Caps.Replace(Bins, features), ConstraintTests.Ticket()).Build();

    [Fact]
    public void Quality_changes_on_a_printer_without_an_input_bin()
    {
        // Neither feature is an input bin, so quality selection is checked with no bin present.
        using var d = Open(ConstraintTests.Feature("ns0000:JobUserResolution", "ns0000:Normal", "ns0000:High") + ConstraintTests.Feature("psk:PageResolution", "ns0000:R600"));
        var quality = new PrintQualityComponentVM("g", d.Device, null, d.Composition, d.Presets, d.Gpd, d.Q, d.Log, d.S, d.Files, d.PathW, null);

        ConstraintTests.Select(quality.Part, "High");

        Assert.Equal("High", quality.Part.SelectedItem.Name.LocalName);
    }

    [Fact]
    public void A_tray_whose_name_holds_a_colon_gets_its_input_bin_control()
    {
        // The bin's display name contains a colon, and the whole "Roll:1" must survive ahead of
        // the " : " separator in the item's display text.
        using var d = Open(ConstraintTests.Feature("psk:JobInputBin", "<psf:Option name='psk:Roll1'><psf:Property name='psk:DisplayName'>" +
            "<psf:Value xsi:type='xsd:string'>Roll:1</psf:Value></psf:Property></psf:Option>"));

        var bin = new InputBinComponentVM("g", null, d.Composition, d.Presets, new SettingsPopupModel(d.Enums, d.Composition, d.S), d.Gpd, d.Log, d.S,
            new CultureInfoWrapper(), new UnitsHelper(new MathWrapper()), new MathWrapper(), new DoubleWrapper());

        Assert.Equal("Roll:1 : IDS_STR_NOT_LOADED", bin.Part.Items.Single().DisplayName);
    }

    [Fact]
    public void A_switch_leaves_a_third_option_selected_and_hides_when_no_option_is_its_true_value()
    {
        using (var d = Open(ConstraintTests.Feature("ns0000:JobAutoSharpen", "ns0000:Off", "ns0000:On", "ns0000:Auto")))
        {
            // With Off, On and Auto all offered, selecting Auto must stick even though it is
            // neither side of the switch.
            var sharpen = new SimpleSwitchComponentVM("g", PSNS.Ns0000.JobAutoSharpen, d.Composition, d.Presets, d.Gpd, d.Log, new PrintSchemaBooleanTrueValueDictionary(), d.S);
            ConstraintTests.Select(sharpen.Part, "Auto");
            Assert.Equal("Auto", sharpen.Part.SelectedItem.Name.LocalName);
        }

        // Without an On option, the switch has no true value, so the component must hide itself.
        using (var d = Open(ConstraintTests.Feature("ns0000:JobAutoSharpen", "ns0000:Off", "ns0000:Auto")))
        {
            var sharpen = new SimpleSwitchComponentVM("g", PSNS.Ns0000.JobAutoSharpen, d.Composition, d.Presets, d.Gpd, d.Log, new PrintSchemaBooleanTrueValueDictionary(), d.S);
            Assert.False(sharpen.Part.IsVisible);
        }
    }

    [Fact]
    public void A_printer_offering_job_and_page_input_bins_shows_its_job_bins()
    {
        var pageBins = ConstraintTests.Feature("psk:PageInputBin", "psk:Tray1");
        // Both feature orders are tried, so whichever of the job and page bins comes first, the
        // job bins still fill the "PageInputBin" entry and Tray1 is not shown.
        foreach (var features in new[] { Bins + pageBins, pageBins + Bins })
        {
            using var d = Open(features);
            Assert.Equal(["Roll1", "Roll2"], d.Parts.FeatureDictionary["PageInputBin"].Items.Select(i => i.Name.LocalName));
        }
    }
}
