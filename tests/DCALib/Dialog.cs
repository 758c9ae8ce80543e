/*
 * Assembles the settings window's models from a capabilities and a ticket document with the
 * program's own builders; package, queue folders, string resources and user bag are implemented
 * here over a unique temp folder. The constructor parses both documents and publishes the
 * capability namespaces to the static CapabilityModel.PCNameSpaces. Build then creates property
 * bags, device, aggregation, composition, part and preset models in the order they depend on each
 * other; Open calls InstallPackageData before it. Dispose clears the static table and deletes the
 * folder, so every instance must be disposed.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.Tests.Helpers;
using IXVEVO.PSA.V4.Shared.Model;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.PropertyBags;
using IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces;
using IXVEVO.PSA.V4.Shared.Util;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.SharedLib.Model;
using PelbeVex;
using PelbeVex.Helpers.Xml;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.Tests.DCALib;

/// <summary>
/// The models the settings window builds (SettingsWindow.PSAInitialize), from a capabilities and a
/// ticket document, with the program's own classes; only the session, package, queue folders,
/// string resources and user bag (WinRT or persistence backed) are stand-ins, under a temp folder.
/// </summary>
sealed class Dialog : IDisposable
{
    /// <summary>
    /// Spliced into the root element of each test document so the prefixes the tests use resolve;
    /// the constructor copies these declarations into PCNameSpaces.
    /// </summary>
    public const string Ns = "xmlns:psf='http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework' " +
        "xmlns:psk='http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords' " +
        "xmlns:psk12='http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12' " +
        "xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xmlns:xsd='http://www.w3.org/2001/XMLSchema' " +
        "xmlns:ns0000='http://schemas.hp.com/ptpc/2006/1'";

    /// <summary>
    /// A new folder name per instance, so dialogs do not share package or queue files.
    /// </summary>
    public readonly string Root = Path.Combine(Path.GetTempPath(), "dca-" + Guid.NewGuid().ToString("N"));
    public readonly ListLogger Log = new();
    public readonly StringWrapper S = new();
    public readonly EnumExtension Enums;
    public readonly FileSystemManager Files = new(new FileWrapper());
    public readonly WindowsPaths PathW = new();
    public readonly XElementWrapper XE = new();
    public readonly Package Pkg;
    public readonly Queue Q;
    public readonly Args A = new();
    public GPDStringDictionary Gpd;
    public DeviceTabModel Device;
    public CompositionModel Composition;
    public PresetManager Presets;
    public PartViewModelDictionary Parts;

    public Dialog(string capabilities, string ticket)
    {
        Pkg = new Package(Path.Combine(Root, "pkg"));
        Q = new Queue(Root);
        Enums = new EnumExtension(S);
        A.PrinterCapabilityXml = XElement.Parse(capabilities);
        A.PrinterTicketXml = XElement.Parse(ticket);
        // Only the root's namespace declarations are taken, prefix to URI; a prefix declared
        // deeper is not included, which is why the test adding ipp declares it on the root. The
        // table is static, so it holds the latest Dialog's namespaces until Dispose clears them.
        CapabilityModel.PCNameSpaces = A.PrinterCapabilityXml.Attributes().Where(a => a.IsNamespaceDeclaration)
            .ToDictionary(a => a.Name.LocalName, a => a.Value);
    }

    /// <summary>The property bags as the window builds them; the user bag is kept in memory.</summary>
    public Dialog Build()
    {
        // Builds DPB and QPB from the queue folders of "Plotter" and the ticket; its user bag is
        // then swapped for the in-memory UserBag.
        var bags = new PrinterPropertyBagsBuilder().Build(null, S, A.QueueName, Log, Files, Pkg, PathW, new RegexWrapper(), new DateTimeWrapper(),
            XE, Q, A.PrinterTicketXml, Enums, new DirectoryWrapper(), new EncodingWrapper(), new XmlDriverConstraintsWrapper(S));
        A.PropertyBags = new PrinterPropertyBags(bags.DPB, bags.QPB, new UserBag());

        var ucde = new UCDEModel(S);
        var aggregation = new PrintSchemaAggregation(Log, S);
        var gpd = new GPDStringDictionary(Log, S, new KeyStrings());
        var device = new DeviceTabModel(ucde, S);
        var composition = new CompositionModel(device);
        // These read Args, so they run only after PropertyBags is set.
        ucde.Initialize(A);
        device.Initialize(A);
        aggregation.Initialize(A);
        // Part view models come from the capability model the aggregation has just built.
        Parts = new PartViewModelDictionary(aggregation.CapabilityModel, new MemberInfoGetting(), gpd, Log, new LocalizationHelper(Log, S), S, XE,
            new ValidationHelper(), new Dictionary<string, string>());
        // The string dictionary is filled from the parts before the composition ties device,
        // aggregation and parts together.
        gpd.LoadFrom(Parts);
        composition.Initialize(A, ucde, aggregation, Parts, new PaperSizeModelFactory(S));
        (Gpd, Device, Composition) = (gpd, device, composition);
        // Created last because it takes the device and composition models; Presets.Initialize is
        // left to the caller.
        Presets = new PresetManager(Log, Q, device, composition, S, Files, Pkg, PathW, XE, new PresetModelParser(Log, gpd, Enums));
        return this;
    }

    /// <summary>The data files the build copies beside the program, installed in the package folder.</summary>
    public Dialog InstallPackageData()
    {
        const string folder = "IXVEVO.PSA.PELMELIAPrintLib";
        // Each file under the output folder's IXVEVO.PSA.PELMELIAPrintLib is copied to the same
        // relative path under the package folder, so a/b.xml there becomes a/b.xml here. Files are
        // read and written as text.
        foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, folder), "*", SearchOption.AllDirectories))
            Write(Path.Combine(Pkg.GetCurrentInstalledLocationPath(), folder, Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, folder), file)), File.ReadAllText(file));
        return this;
    }

    public static void Write(string file, string text)
    {
        // Creates missing parent folders first, so callers can write into folders that do not
        // exist yet.
        Directory.CreateDirectory(Path.GetDirectoryName(file)!);
        File.WriteAllText(file, text);
    }

    public void Dispose()
    {
        // Reset before deleting, so a later test does not see this dialog's namespaces.
        CapabilityModel.PCNameSpaces = null;
        if (Directory.Exists(Root)) Directory.Delete(Root, true);
    }

    /// <summary>Paths joined as on Windows, where the code's "a\\b" names are folders too.</summary>
    public sealed class WindowsPaths : IPathWrapper
    {
        readonly PathWrapper _path = new();
        /// <summary>
        /// Backslashes become slashes, so a name like "a\b" combined under a folder gives a/b, a
        /// real subfolder, on any file system.
        /// </summary>
        public string Combine(params string[] paths) => _path.Combine(paths).Replace('\\', '/');
        public string GetFileName(string path) => _path.GetFileName(path);
        public char[] GetInvalidFileNameChars() => _path.GetInvalidFileNameChars();
        public string GetTempPath() => _path.GetTempPath();
        public string GetDirectoryName(string path) => _path.GetDirectoryName(path);
        public string GetFileNameWithoutExtension(string path) => _path.GetFileNameWithoutExtension(path);
    }

    public sealed class Args : IPrinterExtensionEventArgsBase
    {
        public XElement PrinterCapabilityXml { get; set; }
        public XElement PrinterTicketXml { get; set; }
        public IPrinterPropertyBags PropertyBags { get; set; }
        public IBidiValueBag BidiValues => null;
        /// <summary>
        /// Fixed queue name; every Queue path is built from it.
        /// </summary>
        public string QueueName => "Plotter";
        public ISettingsUISessionWrapper Session { get; set; }
        public IWorkflowPTWrapper PrintTicket { get; set; }
        public IPersistenceManager PersistenceManager => null;
        public void SetPrinterTicketXml(IPrinterExtensionEventArgsBase c, XElement t, out string s, out XElement x) => throw new NotSupportedException();
    }

    public sealed class Package(string path) : IPackageWrapper
    {
        public string GetCurrentInstalledLocationPath() => path;
        public Windows.Storage.StorageFolder GetCurrentInstalledLocation() => throw new NotSupportedException();
        public Windows.ApplicationModel.PackageVersion GetVersion() => new() { Major = 4, Minor = 2, Build = 1, Revision = 0 };
        public string DisplayName => "PSA";
    }

    /// <summary>Per-queue folders; the QPB path ends with a separator, as the code joins names to it.</summary>
    public sealed class Queue(string root) : IQueueHelper
    {
        /// <summary>
        /// Gives root/dpb/Plotter, where Open writes PSAconstraints.xml.
        /// </summary>
        public string GetDPBPath(string printerName) => Path.Combine(root, "dpb", printerName);
        public string GetQPBPath(string printerName) => Path.Combine(root, "qpb", printerName) + Path.DirectorySeparatorChar;
        /// <summary>
        /// The queue's own folder, root/Plotter, beside dpb and qpb.
        /// </summary>
        public string GetPath(string printerName) => Path.Combine(root, printerName);
    }

    sealed class KeyStrings : ILocalizationService
    {
        public void Initialize() { }
        public string GetString(string key) => key;
    }

    sealed class UserBag : IUserPropertyBag
    {
        /// <summary>
        /// Starts with no custom sizes and millimetres as the display unit.
        /// </summary>
        public string CustomMediaSizesString { get; set; } = string.Empty;
        public string DisplayUnit { get; set; } = "mm";
        public bool ShowDescription { get; set; }
    }
}
