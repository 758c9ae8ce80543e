/*
 * Checks that the print ticket from PrintTicketMaker combines a preset chosen in the preset view
 * model with later edits made in the part dictionaries. A parsed preset is selected, one feature
 * and the copies parameter are then changed, and GenerateTicket must hold the preset's untouched
 * option together with the edited values.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using PelbeVex.Wrappers;

namespace IXVEVO.PSA.Tests.DCALib;

/// <summary>
/// Job 7's OK: PrintTicketMaker.GenerateTicket writes what the preset list and the part view
/// models hold.
/// </summary>
public class TicketTests
{
    /// <summary>
    /// A component dictionary that stays empty and whose methods do nothing, so PresetViewModel can
    /// be built without creating any part view models.
    /// </summary>
    sealed class NoComponents : IComponentViewModelDictionary
    {
        public Dictionary<string, IComponentViewModel> Dictionary { get; } = new();
        public void Initialize(IPrinterExtensionEventArgsBase args, IPresetViewModel presetViewModel) { }
        public void UnInitialize() { }
        public void CreateComponents() { }
    }

    [Fact]
    public void A_preset_chosen_in_the_list_then_changed_in_a_part_is_what_the_ticket_holds()
    {
        using var d = new Dialog(ConstraintTests.Caps, ConstraintTests.Ticket()).InstallPackageData().Build();
        d.Presets.Initialize(d.A);
        // Parses a preset that sets colour, media type and five copies. The copies value must not
        // reach the parts when the preset is selected.
        var preset = new PresetModelParser(d.Log, d.Gpd, d.Enums).Parse("_Poster", "Poster", "Preset20.xml", false, true, XElement.Parse(
            $"<Preset {Dialog.Ns}><psf:Feature name='psk:PageOutputColor'><psf:Option name='psk:Grayscale'/></psf:Feature>" +
            "<psf:Feature name='psk:PageMediaType'><psf:Option name='psk:Photographic'/></psf:Feature>" +
            "<psf:ParameterInit name='psk:JobCopiesAllDocuments'><psf:Value xsi:type='xsd:integer'>5</psf:Value></psf:ParameterInit></Preset>"));
        var presets = new PresetViewModel(d.Composition, new NoComponents(), d.Presets, d.Gpd, null, d.Log, d.S, new RegexWrapper(), new ConvertWrapper(),
            null, null, null, null, null);
        var maker = new PrintTicketMaker(d.Q, d.Composition, d.Device, null, d.S, d.PathW, null, d.XE, new EncodingWrapper(), new MathWrapper());
        maker.Initialize(d.A);

        presets.SelectedItem = preset;
        // Copies are left out of presets: the count stays until the user sets it.
        Assert.Equal("1", d.Parts.ParameterDictionary[PSNS.Psk.JobCopiesAllDocuments].Value.AsString);
        // Media type is changed after the preset is applied, so the ticket must show the part's
        // value (TransparencyFilm) rather than the preset's Photographic.
        ConstraintTests.Select(d.Parts.FeatureDictionary[PSNS.Psk.PageMediaType], "TransparencyFilm");
        d.Parts.ParameterDictionary[PSNS.Psk.JobCopiesAllDocuments].Value = new MultiTypeWrapper(3);
        var ticket = maker.GenerateTicket();

        // Finds the single Feature element with the given name and returns the name of its Option.
        // Single throws if the feature is missing or appears twice.
        string Option(string feature) => ticket.Elements(PSNS.Psf.Feature).Single(f => f.Attribute("name").Value == feature).Element(PSNS.Psf.Option).Attribute("name").Value;
        Assert.Equal("psk:Grayscale", Option("psk:PageOutputColor"));
        Assert.Equal("psk:TransparencyFilm", Option("psk:PageMediaType"));
        Assert.Equal("3", ticket.Elements(PSNS.Psf.ParameterInit).Single(p => p.Attribute("name").Value == "psk:JobCopiesAllDocuments").Element(PSNS.Psf.Value).Value);
        // The ticket must also carry exactly one PrinterAttributes property next to the features
        // and parameters.
        Assert.Single(ticket.Elements(PSNS.Psf.Property), p => p.Attribute("name").Value == "ns0000:PrinterAttributes");
    }
}
