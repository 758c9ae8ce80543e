using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Namespaces;

namespace IXVEVO.PSA.Tests.DCALib;

/// <summary>
/// Jobs 7 and 8's presets: the default preset from the packaged device property bag, custom
/// presets kept in the queue property bag and found again by the next dialog.
/// </summary>
public class PresetTests
{
    static XElement Grayscale() => XElement.Parse($"<Preset {Dialog.Ns}><psf:Feature name='psk:PageOutputColor'><psf:Option name='psk:Grayscale'/></psf:Feature></Preset>");

    [Fact]
    public void Default_preset_comes_from_the_packaged_device_property_bag()
    {
        using var d = new Dialog(ConstraintTests.Caps, ConstraintTests.Ticket()).InstallPackageData().Build();

        d.Presets.Initialize(d.A);

        var preset = Assert.Single(d.Presets.Presets);
        Assert.Same(d.Presets.DefaultPreset, preset);
        Assert.Equal("Preset_Default_00.xml", preset.Key);
        Assert.Equal("Portrait", preset.FeatureModels[PSNS.Psk.PageOrientation].Options[0].Name.LocalName);
    }

    [Fact]
    public void Custom_preset_is_saved_to_the_queue_read_back_by_the_next_dialog_and_deleted()
    {
        using var d = new Dialog(ConstraintTests.Caps, ConstraintTests.Ticket()).InstallPackageData().Build();
        d.Presets.Initialize(d.A);

        var saved = d.Presets.CreatePreset("Grey", Grayscale());
        Assert.Equal("Preset20.xml", saved.Key);
        Assert.Null(d.Presets.CreatePreset("Grey", Grayscale()));

        d.Build();
        d.Presets.Initialize(d.A);
        var read = d.Presets.Presets.Single(p => p.DisplayName == "Grey");
        Assert.Equal("_Grey", read.Name);
        Assert.Equal("Grayscale", read.FeatureModels[PSNS.Psk.PageOutputColor].Options[0].Name.LocalName);

        d.Presets.DeletePreset(read);
        d.Build();
        d.Presets.Initialize(d.A);
        Assert.DoesNotContain(d.Presets.Presets, p => p.DisplayName == "Grey");
        Assert.False(File.Exists(d.Q.GetQPBPath(d.A.QueueName) + "Preset20.xml"));
    }
}
