using IXVEVO.PSA.Tests.DCALib;
using IXVEVO.PSA.Tests.Helpers;
using PelbeVex;
using PelbeVex.Wrappers;

namespace IXVEVO.PSA.Tests.PelbeVex;

/// <summary>
/// Job 2: the device property bag step of PDLHandler (DevicePropertyBagConverter.Initialize, then GetDPB for the
/// default PDL and for ExtensionBackgroundTask's "PCL3GUIBERT") over the packaged DefaultDPB.xml that BIDIManager's
/// DevicePropertyBag hands on when the printer's model has no bag of its own; the cache goes under a temp folder. The
/// default PDL's bag, saved as the queue's PdlDPB.xml, gives the settings dialog its default preset.
/// </summary>
public class DevicePropertyBagTests : IDisposable
{
    readonly string _dir = Directory.CreateTempSubdirectory("dpb").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    DevicePropertyBagConverter Converter(ListLogger log, out string dpb)
    {
        var path = new Dialog.WindowsPaths();
        var pkg = new Dialog.Package(AppContext.BaseDirectory);
        var files = new FileSystemManager(new FileWrapper());
        var str = new StringWrapper();
        dpb = files.ReadAllText(path.Combine(pkg.GetCurrentInstalledLocationPath(), "IXVEVO.PSA.PELMELIAPrintLib", "SupportedFiles\\DefaultDPB.xml"));
        // The XML manager is kept, not used, by the conversion (its wrappers are WinRT documents).
        return new DevicePropertyBagConverter(log, path, pkg, files, new DirectoryWrapper(), str, new DevicePropertyBagMapHandler(str, log), null);
    }

    [Fact]
    public void The_default_bag_answers_every_pdl_with_its_limits_and_platform_and_is_saved_and_reloaded()
    {
        var log = new ListLogger { TempDirectory = _dir };
        string[] pdls = ["application/vnd.hp-PCLXL", "application/vnd.hp-PCL", "application/pdf", "application/PCLm", "application/postscript", "PCL3GUIBERT"];
        foreach (var run in new[] { "converted", "cached" })
        {
            var converter = Converter(log, out var dpb);
            converter.Initialize(dpb, false, false);
            foreach (var pdl in pdls)
            {
                var bag = converter.GetDPB(pdl).DocumentElement;
                Assert.True(bag != null, $"{run}: no bag for {pdl}");
                foreach (var limit in new[] { StringConstant.minMediaWidthDPB, StringConstant.maxMediaWidthDPB, StringConstant.minMediaHeightDPB, StringConstant.maxMediaHeightDPB })
                    Assert.True(int.Parse(((System.Xml.XmlElement)bag.SelectSingleNode(limit)).GetAttribute("value")) > 0, $"{run}: {pdl} {limit}");
                Assert.NotNull(bag.SelectSingleNode("FeaturesDefinition/Feature[@name='Platform']/@value"));
            }

            var saved = Directory.GetFiles(Path.Combine(_dir, "LFPDPBs", converter.CreationDate)).Select(Path.GetFileName).Order();
            Assert.Equal(converter.GetDPBs().Keys.Select(k => converter.ModelName + "_" + k).Order(), saved);

            // PDLHandler saves the default PDL's bag as the queue's PdlDPB.xml, which the dialog then prefers.
            using var dialog = new Dialog(ConstraintTests.Caps, ConstraintTests.Ticket()).InstallPackageData();
            new CommonUtil(log, new Dialog.WindowsPaths(), new FileSystemManager(new FileWrapper()), null, null, null, null, new DirectoryWrapper(),
                null, new StringWrapper(), dialog.Q, null, null, null, null).SaveDevicePropertyBag(converter.GetDPB("application/pdf"), dialog.A.QueueName);
            dialog.Build().Presets.Initialize(dialog.A);
            Assert.True(dialog.Presets.Presets[0] is { Key: "Preset_Default_00.xml" }, $"{run}: no default preset");
        }
    }

    [Fact]
    public void An_empty_or_malformed_bag_leaves_no_bags()
    {
        var log = new ListLogger { TempDirectory = _dir };
        foreach (var bag in new[] { "", "<DevicePropertyBag" })
        {
            var converter = Converter(log, out _);
            converter.Initialize(bag, false, false);
            Assert.Empty(converter.GetDPBs());
        }
    }
}
