/*
 * Drives the constraint engine the way the print dialog does, from capabilities and ticket XML
 * assembled by small string builders. Open writes the driver rules into the queue's device
 * property bag folder and builds the dialog models. It then wraps the features in part view
 * models, loads a ConstraintSet and starts a ConstraintViewModel, so each test only selects
 * options and reads IsEnabled, warning levels and messages back. The special constraints
 * (borderless, folder, gloss enhancer, input bin, resolution, scaling) get device rules and paper
 * data through SetConstraints before monitoring starts. Each test disposes its Dialog to clear the
 * temp folder and the static namespace table.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints;
using PelbeVex.Helpers.Xml;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers;
using static IXVEVO.PSA.V4.Shared.Model.Constraints.ConstraintSet;

namespace IXVEVO.PSA.Tests.DCALib;

/// <summary>
/// Job 7's constraints, run as the dialog runs them: the driver constraints of the queue's DPB
/// folder chosen by the ticket's RefDevCap, ConstraintViewModel watching the part view models.
/// </summary>
public class ConstraintTests
{
    /// <summary>
    /// Builds a feature whose display name is the part of its name after the colon, so every name
    /// needs a prefix. An option string that already starts with '&lt;' is taken as raw XML, which
    /// lets an Option with a media type or a whole nested Feature be passed in; any other string
    /// becomes a plain Option. Feature("psk:DocumentCollate", "psk:Uncollated", "psk:Collated")
    /// gives display name DocumentCollate and two options.
    /// </summary>
    internal static string Feature(string name, params string[] options) =>
        $"<psf:Feature name='{name}'><psf:Property name='psk:DisplayName'><psf:Value xsi:type='xsd:string'>{name.Split(':')[1]}</psf:Value></psf:Property>" +
        string.Concat(options.Select(o => o.StartsWith('<') ? o : Option(o))) + "</psf:Feature>";

    /// <summary>
    /// Same display name rule as Feature; a media type adds a psk12:mediaType property, the value
    /// the paper-based special constraints look up in Papers.
    /// </summary>
    internal static string Option(string name, string mediaType = null) =>
        $"<psf:Option name='{name}'><psf:Property name='psk:DisplayName'><psf:Value xsi:type='xsd:string'>{name.Split(':')[1]}</psf:Value></psf:Property>" +
        (mediaType == null ? "" : $"<psf:Property name='psk12:mediaType'><psf:Value xsi:type='xsd:string'>{mediaType}</psf:Value></psf:Property>") + "</psf:Option>";

    /// <summary>
    /// Seven features plus the copies parameter (1 to 999, default 1). Only JobInputBin's options
    /// carry media types: Roll1 holds ns0000:Glossy and Roll2 psk:Plain. Tests that need other
    /// capabilities patch this string with Replace, which works because Feature and Option rebuild
    /// exactly the same text.
    /// </summary>
    internal static readonly string Caps = $"<psf:PrintCapabilities {Dialog.Ns} version='1'>" +
        Feature("psk:PageOutputColor", "psk:Color", "psk:Grayscale") +
        Feature("psk:PageMediaType", "psk:Plain", "psk:Photographic", "psk:TransparencyFilm") +
        Feature("psk:DocumentCollate", "psk:Uncollated", "psk:Collated") +
        Feature("psk:JobInputBin", Option("psk:Roll1", "ns0000:Glossy"), Option("psk:Roll2", "psk:Plain")) +
        Feature("ns0000:JobMarginsLayout", "ns0000:Standard", "ns0000:BorderlessAutomatic") +
        Feature("psk:JobOutputBin", "ns0000:Basket", "ns0000:Folder") +
        Feature("ns0000:JobGlossEnhancer", "ns0000:Off", "ns0000:FullPage") +
        "<psf:ParameterDef name='psk:JobCopiesAllDocuments'>" + Value("psf:DataType", "xsd:QName", "xsd:integer") + Value("psf:DefaultValue", "xsd:integer", "1") +
        Value("psf:MinValue", "xsd:integer", "1") + Value("psf:MaxValue", "xsd:integer", "999") + Value("psf:UnitType", "xsd:string", "copies") +
        Value("psk:DisplayName", "xsd:string", "Copies") + "</psf:ParameterDef>" +
        "</psf:PrintCapabilities>";

    /// <summary>
    /// One typed property of the copies ParameterDef.
    /// </summary>
    static string Value(string property, string type, string value) => $"<psf:Property name='{property}'><psf:Value xsi:type='{type}'>{value}</psf:Value></psf:Property>";

    /// <summary>
    /// Selects Color and Plain and carries the RefDevCap that picks the DeviceCap block of the
    /// driver constraints; Open writes its rules under 'LFP', matching the default. DocumentCollate
    /// and the other features are not set in the ticket.
    /// </summary>
    internal static string Ticket(string refDevCap = "LFP") => $"<psf:PrintTicket {Dialog.Ns} version='1'>" +
        "<psf:Feature name='psk:PageOutputColor'><psf:Option name='psk:Color'/></psf:Feature>" +
        "<psf:Feature name='psk:PageMediaType'><psf:Option name='psk:Plain'/></psf:Feature>" +
        $"<psf:Property name='ns0000:PrinterAttributes'><psf:Property name='ns0000:RefDevCap'><psf:Value xsi:type='xsd:string'>{refDevCap}</psf:Value></psf:Property></psf:Property>" +
        "</psf:PrintTicket>";

    /// <summary>
    /// One constraint on the target feature with a single condition: when the operation holds, a
    /// message setter and a Disable setter for setterOption apply. The operation is passed as raw
    /// XML, so Or, And, NotEqual and nested Operation elements go in as they are.
    /// </summary>
    static string Rule(string target, string operation, string setterOption) =>
        $"<Constraint Feature='{target}'><Conditions><Condition>{operation}<Setters>" +
        "<Setter Type='Message' Value='IDS_CONSTRAINT_CONFLICT_MESSAGE'/>" +
        $"<Setter Type='Option' Value='{setterOption}' Action='Disable'/></Setters></Condition></Conditions></Constraint>";

    /// <summary>The dialog with its presets and the given driver constraints for DeviceCap "LFP", monitoring.</summary>
    internal static (Dialog, LinearizedFeaturePartVMDictionary, ConstraintViewModel) Open(string rules, string caps = null,
        Func<Dialog, LinearizedFeaturePartVMDictionary, ISpecialConstraints[]> specials = null)
    {
        // The package data and the rules file below are both in place before Build, which hands
        // the package and queue folders to the property bag builder.
        var d = new Dialog(caps ?? Caps, Ticket()).InstallPackageData();
        // Lands in the DPB folder of queue "Plotter" (Args.QueueName); all rules sit in one
        // DeviceCap element named LFP, the RefDevCap the ticket carries.
        Dialog.Write(Path.Combine(d.Q.GetDPBPath(d.A.QueueName), "PSAconstraints.xml"), $"<Constraints><DeviceCap name='LFP'>{rules}</DeviceCap></Constraints>");
        // Presets take the device and composition models that Build creates, so they are
        // initialized only after it.
        d.Build().Presets.Initialize(d.A);
        // Wraps each feature of the composition in a part view model keyed by local name, such as
        // "PageOutputColor"; Part and Item look options up here.
        var dic = new LinearizedFeaturePartVMDictionary(d.Composition, d.S);
        // The preset view model records each part's initial value once the ticket is applied.
        foreach (var part in dic.FeatureDictionary.Values.OfType<IFeaturePartViewModel>())
            part.SetInitialValue();
        // ConstraintViewModel.InitializeConstraints first creates the device property bag reader (a
        // WinRT XmlDocument), so the set gets the driver constraints the way that method hands them on.
        var set = new ConstraintSet(d.S, d.XE, d.Log);
        // Loads the DPB's driver constraint text into the set, together with the parts and presets
        // it acts on.
        set.Initialize(d.A.PropertyBags.DPB.ConstraintXML, null, d.Composition, dic, d.Presets, d.Log, d.Enums, d.S, new ConvertWrapper());
        // The specials callback runs here, after the dictionary exists, so special constraints are
        // built against the same parts; without a callback the list is empty.
        var vm = new ConstraintViewModel(d.Log, dic, d.S, (specials?.Invoke(d, dic) ?? []).ToList(), set);
        // Monitoring starts before the initial run; the initial run applies the rules to the
        // ticket's selections, which is why tests can assert states before selecting anything.
        vm.StartMonitoring();
        vm.RunInitialConstraint();
        return (d, dic, vm);
    }

    /// <summary>
    /// Throws if the feature is absent from the capabilities, and the cast fails for a part that is
    /// not a feature, such as the copies parameter.
    /// </summary>
    internal static IFeaturePartViewModel Part(LinearizedFeaturePartVMDictionary dic, string localName) => (IFeaturePartViewModel)dic.FeatureDictionary[localName];

    /// <summary>
    /// Setting SelectedItem is what the monitoring reacts to; Single throws unless exactly one
    /// option has that local name.
    /// </summary>
    internal static void Select(IFeaturePartViewModel part, string localName) => part.SelectedItem = part.Items.Single(i => i.Name.LocalName == localName);

    /// <summary>
    /// Matches by local name only, so "Roll1" finds psk:Roll1 and "Main" finds ipp:Main.
    /// </summary>
    internal static IOptionPartViewModel Item(IFeaturePartViewModel part, string localName) => part.Items.Single(i => i.Name.LocalName == localName);

    [Fact]
    public void Selecting_an_option_disables_the_constrained_option_and_tells_why()
    {
        // Rule: Grayscale in PageOutputColor disables Photographic in PageMediaType. The ticket
        // selects Color, so Photographic starts enabled.
        var (d, dic, _) = Open(Rule("psk:PageMediaType", "<Operation Operator='Or'><Operand Feature='psk:PageOutputColor' Option='psk:Grayscale'/></Operation>", "psk:Photographic"));
        using (d)
        {
            var color = Part(dic, "PageOutputColor");
            var media = Part(dic, "PageMediaType");
            Assert.True(Item(media, "Photographic").IsEnabled);

            Select(color, "Grayscale");

            Assert.False(Item(media, "Photographic").IsEnabled);
            Assert.Equal(WarningLevelType.Disable, Item(media, "Photographic").WarningLevel);
            // Sources and targets are "feature - option" strings built from display names, the
            // source being the selection that set the rule off.
            Assert.Contains($"{color.DisplayName} - {color.SelectedItem.DisplayName}", media.ConstraintSources);
            Assert.Contains($"{media.DisplayName} - {Item(media, "Photographic").DisplayName}", media.ConstraintTargets);
            Assert.True(media.IsLfpConstraintMsgVisible);

            // Leaving the condition undoes the disable.
            Select(color, "Color");
            Assert.True(Item(media, "Photographic").IsEnabled);
        }
    }

    [Fact]
    public void And_Or_and_NotEqual_with_a_nested_operation_follow_the_selections()
    {
        // FullPage is disabled when Grayscale and Plain both hold; TransparencyFilm whenever the
        // color is not Color; Folder when Photographic is chosen or when Grayscale and Collated
        // both are.
        var rules =
            Rule("ns0000:JobGlossEnhancer", "<Operation Operator='And'><Operand Feature='psk:PageOutputColor' Option='psk:Grayscale'/>" +
                "<Operand Feature='psk:PageMediaType' Option='psk:Plain'/></Operation>", "ns0000:FullPage") +
            Rule("psk:PageMediaType", "<Operation Operator='NotEqual'><Operand Feature='psk:PageOutputColor' Option='psk:Color'/></Operation>", "psk:TransparencyFilm") +
            Rule("psk:JobOutputBin", "<Operation Operator='Or'><Operand Feature='psk:PageMediaType' Option='psk:Photographic'/>" +
                "<Operation Operator='And'><Operand Feature='psk:PageOutputColor' Option='psk:Grayscale'/><Operand Feature='psk:DocumentCollate' Option='psk:Collated'/></Operation>" +
                "</Operation>", "ns0000:Folder");
        var (d, dic, _) = Open(rules);
        using (d)
        {
            IOptionPartViewModel fullPage = Item(Part(dic, "JobGlossEnhancer"), "FullPage"), film = Item(Part(dic, "PageMediaType"), "TransparencyFilm"),
                folder = Item(Part(dic, "JobOutputBin"), "Folder");
            // Order: FullPage, TransparencyFilm, Folder.
            bool[] Enabled() => new[] { fullPage.IsEnabled, film.IsEnabled, folder.IsEnabled };
            Assert.Equal(new[] { true, true, true }, Enabled());

            // Grayscale with the ticket's Plain meets the And and the NotEqual; Folder stays
            // enabled because the media is not Photographic and collate is not Collated.
            Select(Part(dic, "PageOutputColor"), "Grayscale");
            Assert.Equal(new[] { false, false, true }, Enabled());

            // The nested And now holds, so Folder is disabled as well.
            Select(Part(dic, "DocumentCollate"), "Collated");
            Assert.Equal(new[] { false, false, false }, Enabled());

            // Photographic breaks the And that needed Plain, re-enabling FullPage, and alone keeps
            // Folder disabled through the Or.
            Select(Part(dic, "PageMediaType"), "Photographic");
            Assert.Equal(new[] { true, false, false }, Enabled());
        }
    }

    [Fact]
    public void A_default_Disable_setter_names_its_target_in_the_message()
    {
        // The setter value "default" disables whatever option DocumentCollate recorded as its
        // initial value in Open, and the message names that option.
        var (d, dic, _) = Open(Rule("psk:DocumentCollate", "<Operation Operator='Or'><Operand Feature='psk:PageOutputColor' Option='psk:Grayscale'/></Operation>", "default"));
        using (d)
        {
            var collate = Part(dic, "DocumentCollate");
            Select(Part(dic, "PageOutputColor"), "Grayscale");

            Assert.False(collate.InitialValue.IsEnabled);
            Assert.Contains($"{collate.DisplayName} - {collate.InitialValue.DisplayName}", collate.ConstraintTargets);
            Assert.True(collate.IsLfpConstraintMsgVisible);
        }
    }

    /// <summary>Media type information: which hp: properties each loaded paper has, and its print mode category.</summary>
    sealed class Papers(Dictionary<string, string[]> supported, Dictionary<string, string> categories = null) : IXmlMediaTypeInfoWrapper
    {
        public XElement xElement => null;
        public string Data => string.Empty;
        public void Parse(string dpb) { }
        /// <summary>
        /// "1" for a supported property and null otherwise, so the value and support checks agree.
        /// </summary>
        public string GetMediaTypePropertyValue(string mediaTypeName, string propertyName) => IsPropertySupported(mediaTypeName, propertyName) ? "1" : null;
        /// <summary>
        /// Empty for a paper without a category or when no categories were given.
        /// </summary>
        public string GetMediaCategory(string media) => categories?.GetValueOrDefault(media) ?? string.Empty;
        /// <summary>
        /// A paper not in the table supports nothing.
        /// </summary>
        public bool IsPropertySupported(string media, string property) => supported.TryGetValue(media, out var p) && p.Contains(property);
    }

    [Fact]
    public void Borderless_Folder_and_GlossEnhancer_follow_the_paper_in_the_selected_bin()
    {
        // Glossy paper (Roll1) allows borderless and the gloss enhancer; Plain paper (Roll2) is
        // only foldable.
        var papers = new Papers(new() { ["ns0000:Glossy"] = ["hp:SupportBorderless", "hp:SupportGlossEnhancer"], ["psk:Plain"] = ["hp:IsFoldable"] });
        // No package data and no rules file: only the special constraints act here, and the
        // ConstraintSet given to the view model is never initialized.
        var d = new Dialog(Caps, Ticket()).Build();
        using (d)
        {
            var dic = new LinearizedFeaturePartVMDictionary(d.Composition, d.S);
            // Each special gets its own ConstraintSet but all share the one part dictionary.
            ISpecialConstraints[] specials =
            [
                new BorderlessConstraint(d.Log, d.Composition, dic, d.Presets, d.Enums, d.S, new ConvertWrapper(), new XmlDeviceConstraintsWrapper(), new ConstraintSet(d.S, d.XE, d.Log)),
                new FolderConstraint(d.Log, d.Composition, dic, d.Presets, d.Enums, d.S, new ConvertWrapper(), new XmlDeviceConstraintsWrapper(), new ConstraintSet(d.S, d.XE, d.Log)),
                new GlossEnhancerConstranit(d.Log, d.Composition, dic, d.Presets, d.Enums, d.S, new ConvertWrapper(), new XmlDeviceConstraintsWrapper(), new ConstraintSet(d.S, d.XE, d.Log)),
            ];
            // As ConstraintViewModel hands them the device constraints and the papers.
            foreach (var special in specials)
                special.SetConstraints(new XmlDeviceConstraintsWrapper(), papers);
            // Built after SetConstraints, so the initial run already applies the paper rules to
            // the selected bin.
            var vm = new ConstraintViewModel(d.Log, dic, d.S, specials, new ConstraintSet(d.S, d.XE, d.Log));
            vm.StartMonitoring();
            vm.RunInitialConstraint();
            IFeaturePartViewModel bin = Part(dic, "JobInputBin"), layout = Part(dic, "JobMarginsLayout"), output = Part(dic, "JobOutputBin"), gloss = Part(dic, "JobGlossEnhancer");

            // Roll1 (glossy, not foldable) is selected: no folder, borderless and gloss enhancer allowed.
            Assert.False(Item(output, "Folder").IsEnabled);
            Assert.True(Item(layout, "BorderlessAutomatic").IsEnabled);
            Assert.True(gloss.IsEnabled);

            // Plain paper is foldable, so Folder opens, but supports neither borderless nor the
            // gloss enhancer.
            Select(bin, "Roll2");
            Assert.True(Item(output, "Folder").IsEnabled);
            Assert.False(Item(layout, "BorderlessAutomatic").IsEnabled);
            Assert.False(gloss.IsEnabled);
            // Disabling the gloss enhancer also moves its selection to Off.
            Assert.Equal("Off", gloss.SelectedItem.Name.LocalName);

            Select(bin, "Roll1");
            // The rule also works from layout to bin: with borderless chosen, a bin whose paper
            // cannot print borderless is disabled.
            Select(layout, "BorderlessAutomatic");
            Assert.False(Item(bin, "Roll2").IsEnabled);
        }
    }

    [Fact]
    public void A_printer_without_an_input_bin_skips_the_folder_rule()
    {
        // Removes the whole JobInputBin feature by rebuilding its exact text.
        var caps = Caps.Replace(Feature("psk:JobInputBin", Option("psk:Roll1", "ns0000:Glossy"), Option("psk:Roll2", "psk:Plain")), "");
        using var d = new Dialog(caps, Ticket()).Build();
        var dic = new LinearizedFeaturePartVMDictionary(d.Composition, d.S);
        var folder = new FolderConstraint(d.Log, d.Composition, dic, d.Presets, d.Enums, d.S, new ConvertWrapper(), new XmlDeviceConstraintsWrapper(), new ConstraintSet(d.S, d.XE, d.Log));

        // ConstraintViewModel.InitializeConstraints hands the special constraints their data before the driver constraints.
        folder.SetConstraints(new XmlDeviceConstraintsWrapper(), new Papers([]));

        // With no bin to read a paper from, Folder is left enabled rather than disabled.
        Assert.True(Item(Part(dic, "JobOutputBin"), "Folder").IsEnabled);
    }

    [Fact]
    public void A_known_application_without_a_version_number_is_not_passthrough_compatible()
    {
        // An application known to LfpApplicationConstraints counts as compatible only with a
        // version string; an empty one gives false.
        var apps = new CallingApplicationHelper(new LfpApplicationConstraints(), new StringWrapper());
        Assert.False(apps.IsPDFPassPasstroughCompatible("Illustrator", ""));
        Assert.True(apps.IsPDFPassPasstroughCompatible("Illustrator", "30.1"));
    }

    /// <summary>
    /// A device rule condition with only a Disable setter and no message setter.
    /// </summary>
    static string Condition(string operation, string disabled) => $"<Condition>{operation}<Setters><Setter Type='Option' Value='{disabled}' Action='Disable'/></Setters></Condition>";

    /// <summary>
    /// A condition without setters pairing a paper category (matched as a Property of
    /// PageMediaType) with a resolution option; the resolution special treats these as allowed
    /// combinations, as the asserts below show.
    /// </summary>
    static string Allows(string category, string quality) => "<Condition><Operation Operator='And'><Operand Feature='psk:PageMediaType'><Property>" + category +
        $"</Property></Operand><Operand Feature='hp:JobUserResolution' Option='hp:{quality}'/></Operation></Condition>";

    [Fact]
    public void Bins_qualities_and_scaling_sizes_follow_the_paper_rules_and_the_paper_sizes()
    {
        // A third bin in the IPP namespace, as a printer's PDC declares it.
        var caps = Caps.Replace(Option("psk:Roll2", "psk:Plain"), Option("psk:Roll2", "psk:Plain") + Option("ipp:Main", "psk:Plain"))
            .Replace(" version='1'>", " xmlns:ipp='http://schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp' version='1'>")
            .Replace("</psf:PrintCapabilities>", Feature("ns0000:JobUserResolution", "ns0000:Fast", "ns0000:Normal", "ns0000:Best") +
            Feature("psk:PageMediaSize", "psk:ISOA0", "psk:ISOA1") + Feature("psk:PageScaling", "psk:None", Feature("ns0000:TargetMediaSize1", "psk:ISOA0", "psk:ISOA1")) +
            "</psf:PrintCapabilities>");
        // A single-operand Or, the form each rule below uses.
        string Operand(string feature, string option) => $"<Operation Operator='Or'><Operand Feature='{feature}' Option='{option}'/></Operation>";
        // The device's rules: grayscale takes plain paper away, collating glossy paper; photo paper prints Normal or Best, plain paper Fast or Normal.
        var device = new XmlDeviceConstraintsWrapper();
        // Parsed straight into the device constraints handed to the specials, separate from the
        // driver rules Open writes.
        device.Parse("<ConstraintsDefinition><Constraints><Constraint Feature='psk:PageMediaType'><Conditions>" +
            Condition(Operand("psk:PageOutputColor", "psk:Grayscale"), "psk:Plain") + Condition(Operand("psk:DocumentCollate", "psk:Collated"), "ns0000:Glossy") +
            "</Conditions></Constraint><Constraint Feature='psk:PageResolution'><Conditions>" +
            Allows("Photo", "Normal") + Allows("Photo", "Best") + Allows("Plain", "Fast") + Allows("Plain", "Normal") + "</Conditions></Constraint></Constraints></ConstraintsDefinition>");
        // No paper properties, only categories: Glossy is Photo, Plain is Plain.
        var papers = new Papers([], new() { ["ns0000:Glossy"] = "Photo", ["psk:Plain"] = "Plain" });
        // Driver rule: Grayscale disables ISOA0 in PageMediaSize.
        var (d, dic, _) = Open(Rule("psk:PageMediaSize", Operand("psk:PageOutputColor", "psk:Grayscale"), "psk:ISOA0"), caps, (d, dic) =>
        {
            // ScalingConstraint takes only the composition and strings; the other two also work
            // through their own ConstraintSet.
            ISpecialConstraints[] specials =
            [
                new InputBinConstraint(d.Log, d.Composition, dic, d.Presets, d.Enums, d.S, new ConvertWrapper(), new ConstraintSet(d.S, d.XE, d.Log)),
                new JobUserResolutionConstraint(d.Log, d.Composition, dic, d.Presets, d.Enums, d.S, new ConvertWrapper(), new ConstraintSet(d.S, d.XE, d.Log)),
                new ScalingConstraint(d.Log, d.Composition, d.S),
            ];
            foreach (var special in specials)
                special.SetConstraints(device, papers);
            return specials;
        });
        using (d)
        {
            // Items in order: bins Roll1, Roll2, Main; resolutions Fast, Normal, Best; scaling
            // targets ISOA0, ISOA1.
            IFeaturePartViewModel bin = Part(dic, "JobInputBin"), quality = Part(dic, "JobUserResolution"), targets = Part(dic, "TargetMediaSize1");
            bool[] Enabled(IFeaturePartViewModel part) => part.Items.Select(i => i.IsEnabled).ToArray();

            // Roll1 (glossy, photo paper) is selected.
            Assert.Equal(new[] { false, true, true }, Enabled(quality));
            // Photo paper allows Normal and Best, so Fast is off; no size is disabled yet.
            Assert.Equal(new[] { true, true }, Enabled(targets));

            Select(Part(dic, "PageOutputColor"), "Grayscale");
            // Grayscale disables Plain paper, so Roll2 and Main, which both hold Plain, close and
            // Roll1 remains.
            Assert.Equal(new[] { true, false, false }, Enabled(bin));
            Assert.True(bin.IsLfpConstraintMsgVisible);
            // The driver rule disables ISOA0 in PageMediaSize, and the scaling targets follow that
            // size.
            Assert.Equal(new[] { false, true }, Enabled(targets));

            Select(Part(dic, "PageOutputColor"), "Color");
            Select(bin, "Main");
            // Main holds Plain paper, which allows Fast and Normal but not Best.
            Assert.Equal(new[] { true, true, false }, Enabled(quality));
            Select(Part(dic, "DocumentCollate"), "Collated");
            // Collating disables Glossy paper, so Roll1 closes while the Plain bins open again.
            Assert.Equal(new[] { false, true, true }, Enabled(bin));
        }
    }
}
