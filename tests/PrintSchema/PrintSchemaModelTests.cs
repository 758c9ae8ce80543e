/*
 * Parses inline capabilities and ticket XML into CapabilityModel and PrintTicketModel, then checks
 * the PSNS conversions between prefixed names and XNames. CapabilityModel.PCNameSpaces is static
 * and the last test sets it, so Dispose clears it after each test to return the other tests to the
 * built-in namespaces.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Enums;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.Tests.Helpers;

namespace IXVEVO.PSA.Tests.PrintSchema;

public class PrintSchemaModelTests : IDisposable
{
    /// <summary>
    /// Both documents declare these prefixes. The dev prefix maps to an example URN, which lets a
    /// test check that a prefix declared only in the document still resolves.
    /// </summary>
    const string Head = "xmlns:psf='http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework' " +
                        "xmlns:psk='http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords' " +
                        "xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xmlns:xsd='http://www.w3.org/2001/XMLSchema' " +
                        "xmlns:ns0000='http://schemas.hp.com/ptpc/2006/1' xmlns:dev='urn:example:device'";

    /// <summary>
    /// PageOutputColor appears twice, the second time empty, to exercise duplicate handling. Two
    /// options carry constrained attributes, and dev:Model is a root-level property.
    /// </summary>
    static readonly string Capabilities = $@"<psf:PrintCapabilities {Head} version='1'>
  <psf:Feature name='psk:PageOutputColor'>
    <psf:Property name='psf:SelectionType'><psf:Value xsi:type='xsd:QName'>psk:PickOne</psf:Value></psf:Property>
    <psf:Option name='psk:Color' />
    <psf:Option name='psk:Grayscale' constrained='psk:DeviceSettings' />
    <psf:Option name='psk:Monochrome' constrained='psk:Job' />
  </psf:Feature>
  <psf:Feature name='psk:PageOutputColor' />
  <psf:ParameterDef name='psk:JobCopiesAllDocuments'>
    <psf:Property name='psf:MinValue'><psf:Value xsi:type='xsd:integer'>1</psf:Value></psf:Property>
  </psf:ParameterDef>
  <psf:Property name='dev:Model'><psf:Value xsi:type='xsd:string'>Z9</psf:Value></psf:Property>
</psf:PrintCapabilities>";

    /// <summary>
    /// The ticket has three top-level elements; the Reset test relies on that count.
    /// </summary>
    static readonly string Ticket = $@"<psf:PrintTicket {Head} version='1'>
  <psf:Feature name='psk:JobInputBin'><psf:Option name='psk:Roll1' /></psf:Feature>
  <psf:Feature name='psk:PageOutputColor'><psf:Option name='psk:Color' /></psf:Feature>
  <psf:ParameterInit name='psk:JobCopiesAllDocuments'><psf:Value xsi:type='xsd:integer'>3</psf:Value></psf:ParameterInit>
</psf:PrintTicket>";

    readonly ListLogger _log = new();

    public void Dispose() => CapabilityModel.PCNameSpaces = null;

    [Fact]
    public void Capabilities_are_parsed_into_features_options_parameters_and_properties()
    {
        var caps = new CapabilityModel(_log, XElement.Parse(Capabilities));

        var color = caps.FeatureModels[PSNS.Psk.GetXName("PageOutputColor")];
        // The duplicate feature is logged rather than merged, so the first declaration's three
        // options are the ones kept.
        Assert.Equal(new[] { "Color", "Grayscale", "Monochrome" }, color.Options.Select(o => o.Name.LocalName));
        Assert.Equal(OptionConstrainedType.DeviceSettings, color.Options[1].ConstrainedType);
        Assert.Equal(OptionConstrainedType.Job, color.Options[2].ConstrainedType);
        // The value is a QName string such as "psk:PickOne", and taking the part after the colon
        // ignores the prefix.
        Assert.Equal("PickOne", color.Properties[PSNS.Psf.GetXName("SelectionType")].Value.Value.AsString.Split(':')[1]);
        Assert.Contains(_log.Lines, l => l.Contains("duplicate feature"));

        var copies = caps.ParameterDefModels[PSNS.Psk.GetXName("JobCopiesAllDocuments")];
        Assert.Equal("1", copies.Properties[PSNS.Psf.GetXName("MinValue")].Value.Value.AsString);

        // A prefix the document declares is resolved through the document's own namespaces.
        var model = caps.GetFeature(XName.Get("Model", "urn:example:device"));
        Assert.IsType<PropertyModel>(model);
        // An unknown feature gives null rather than an exception.
        Assert.Null(caps.GetFeature(PSNS.Psk.GetXName("Missing")));
    }

    [Fact]
    public void Ticket_turns_JobInputBin_into_PageInputBin_and_Reset_restores_the_original()
    {
        var ticket = new PrintTicketModel(_log, XElement.Parse(Ticket));

        Assert.False(ticket.FeatureModels.ContainsKey(PSNS.Psk.GetXName("JobInputBin")));
        var bin = ticket.FeatureModels[PSNS.Psk.GetXName("PageInputBin")];
        Assert.Equal(PSNS.Psk.GetXName("Roll1"), bin.Options.Single().Name);
        // The parameter's value is a ValueModel, so the cast is needed to read the integer 3.
        Assert.Equal(3, ((ValueModel)ticket.ParameterInitModel[PSNS.Psk.GetXName("JobCopiesAllDocuments")].Value).Value.AsInt);

        // Removing the last element from the current XML and then calling Reset must bring back
        // all three elements and the parameter init, so Reset rebuilds the ticket from the
        // original XML.
        ticket.CurrentTicketXML.Elements().Last().Remove();
        ticket.Reset();
        Assert.Equal(3, ticket.CurrentTicketXML.Elements().Count());
        Assert.True(ticket.ParameterInitModel.ContainsKey(PSNS.Psk.GetXName("JobCopiesAllDocuments")));
    }

    [Fact]
    public void Prefix_names_convert_both_ways_with_device_namespaces_first()
    {
        Assert.Equal(PSNS.Ns0000.JobPin, PSNS.PrefixNameToXName("ns0000:JobPin"));
        Assert.Equal(PSNS.Psk12.GetXName("x"), PSNS.PrefixNameToXName("psk12:x"));
        // An already expanded name such as "{namespace}A4" must convert back to the same XName.
        Assert.Equal(PSNS.Psk.GetXName("A4"), PSNS.PrefixNameToXName(PSNS.Psk.GetXName("A4").ToString()));
        // An unknown prefix gives null, while an empty prefix or a missing colon throws
        // InvalidCastException.
        Assert.Null(PSNS.PrefixNameToXName("unknown:x"));
        Assert.Throws<InvalidCastException>(() => PSNS.PrefixNameToXName(":x"));
        Assert.Throws<InvalidCastException>(() => PSNS.PrefixNameToXName("nocolon"));
        Assert.Equal("ns0000:JobPin", PSNS.XNameToPrefixName(PSNS.Ns0000.JobPin));
        // Psk11 converts to the prefix "pskv11", unlike Psk12's "psk12" in the other direction.
        Assert.Equal("pskv11:x", PSNS.XNameToPrefixName(PSNS.Psk11.GetXName("x")));

        // Override namespaces come before the built-in ones: "psk" now resolves to the override
        // URN, and Ns0000 converts back through the new "my" prefix.
        CapabilityModel.PCNameSpaces = new Dictionary<string, string> { ["psk"] = "urn:example:override", ["my"] = PSNS.Ns0000.Namespace.NamespaceName };
        Assert.Equal(XName.Get("A4", "urn:example:override"), PSNS.PrefixNameToXName("psk:A4"));
        Assert.Equal("my:JobPin", PSNS.XNameToPrefixName(PSNS.Ns0000.JobPin));
        // A name with no namespace has no prefix, so the conversion gives null.
        Assert.Null(PSNS.XNameToPrefixName(XName.Get("JobPin")));
    }
}
