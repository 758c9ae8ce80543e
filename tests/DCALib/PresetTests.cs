/*
 * Tests custom presets and the default preset taken from the device property bag. Each test builds
 * a Dialog over the installed package data and calls Presets.Initialize before reading or changing
 * presets. Calling Build again and then Initialize acts as the next dialog, which must see what
 * the earlier one saved to or deleted from the queue.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util;

namespace IXVEVO.PSA.Tests.DCALib;

/// <summary>
/// Jobs 7 and 8's presets: the default preset from the packaged device property bag, custom
/// presets kept in the queue property bag and found again by the next dialog.
/// </summary>
public class PresetTests
{
    /// <summary>
    /// A preset element with a single feature that selects the Grayscale option for
    /// PageOutputColor. It is parsed fresh on each call, so every CreatePreset call gets its own
    /// element.
    /// </summary>
    static XElement Grayscale() => XElement.Parse($"<Preset {Dialog.Ns}><psf:Feature name='psk:PageOutputColor'><psf:Option name='psk:Grayscale'/></psf:Feature></Preset>");

    [Fact]
    public void Default_preset_comes_from_the_packaged_device_property_bag()
    {
        using var d = new Dialog(ConstraintTests.Caps, ConstraintTests.Ticket()).InstallPackageData().Build();

        d.Presets.Initialize(d.A);

        var preset = Assert.Single(d.Presets.Presets);
        Assert.Same(d.Presets.DefaultPreset, preset);
        // The default preset is expected to be keyed by its packaged file name, and its
        // orientation is expected to be Portrait.
        Assert.Equal("Preset_Default_00.xml", preset.Key);
        Assert.Equal("Portrait", preset.FeatureModels[PSNS.Psk.PageOrientation].Options[0].Name.LocalName);
    }

    [Fact]
    public void Custom_preset_is_saved_to_the_queue_read_back_by_the_next_dialog_and_deleted()
    {
        using var d = new Dialog(ConstraintTests.Caps, ConstraintTests.Ticket()).InstallPackageData().Build();
        d.Presets.Initialize(d.A);

        var saved = d.Presets.CreatePreset("Grey", Grayscale());
        // The first custom preset is expected to get the key Preset20.xml. Saving a second preset
        // under a name already in use returns null instead of a new preset.
        Assert.Equal("Preset20.xml", saved.Key);
        Assert.Null(d.Presets.CreatePreset("Grey", Grayscale()));

        d.Build();
        d.Presets.Initialize(d.A);
        var read = d.Presets.Presets.Single(p => p.DisplayName == "Grey");
        // When the preset is read back, its Name carries a leading underscore, while DisplayName
        // keeps the name the user typed.
        Assert.Equal("_Grey", read.Name);
        Assert.Equal("Grayscale", read.FeatureModels[PSNS.Psk.PageOutputColor].Options[0].Name.LocalName);

        d.Presets.DeletePreset(read);
        d.Build();
        d.Presets.Initialize(d.A);
        Assert.DoesNotContain(d.Presets.Presets, p => p.DisplayName == "Grey");
        // Deleting the preset must also remove its file from the queue property bag folder, not
        // only drop it from the list.
        Assert.False(File.Exists(d.Q.GetQPBPath(d.A.QueueName) + "Preset20.xml"));
    }

    [Fact]
    public void A_custom_preset_is_created_without_factory_defaults_or_a_queue_preset_list()
    {
        using (var d = new Dialog(ConstraintTests.Caps, ConstraintTests.Ticket()).InstallPackageData().Build())
        {
            // Replaces the queue's PdlDPB.xml with one that has an empty Presets element, so there
            // are no factory defaults and the preset list starts empty.
            Dialog.Write(Path.Combine(d.Q.GetDPBPath(d.Device.SelectedPrinterDestinationModel.DisplayName), "PdlDPB.xml"),
                "<DPB><PresetDefinitions><Presets/></PresetDefinitions></DPB>");
            d.Presets.Initialize(d.A);
            Assert.Empty(d.Presets.Presets);

            // As the save-preset popup checks the name it is given.
            var name = new CustomItemNameValidationArgs<IPresetModel>("Grey", "", d.Presets.Presets.ToList(), 1, 31, true, null, d.A.QueueName, d.Composition, d.S, d.Gpd);
            // Only the first item of the validation result is checked, which tells whether the
            // name is accepted.
            Assert.True(new ValidationHelper().Validate(name).Item1);
            Assert.Equal("Preset20.xml", d.Presets.CreatePreset("Grey", Grayscale()).Key);
        }

        using (var d = new Dialog(ConstraintTests.Caps, ConstraintTests.Ticket()).InstallPackageData())
        {
            // Deletes the package's queue preset list before Build, so CreatePreset must still
            // work without it and still give the key Preset20.xml.
            File.Delete(Path.Combine(d.Pkg.GetCurrentInstalledLocationPath(), "IXVEVO.PSA.PELMELIAPrintLib", "Snapshot", "QPB", "Presets"));
            d.Build().Presets.Initialize(d.A);
            Assert.Equal("Preset20.xml", d.Presets.CreatePreset("Grey", Grayscale()).Key);
        }
    }
}
