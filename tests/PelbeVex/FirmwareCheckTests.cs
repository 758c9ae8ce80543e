/*
 * Checks CheckFirmware.UpdateNeeded against a printers.json model list written to a temporary
 * folder. The method is given the model name, firmware version, culture and folder.
 */
namespace IXVEVO.PSA.Tests.PelbeVex;

/// <summary>
/// Job 15: CheckFirmware.UpdateNeeded as FWVersionChecker calls it, against a model list in the
/// folder it is given.
/// </summary>
public class FirmwareCheckTests : IDisposable
{
    readonly string _dir = Directory.CreateTempSubdirectory("fw").FullName;

    /// <summary>
    /// Lists two entries for model Z9: a newer version for fr-FR and an older one for Global.
    /// </summary>
    public FirmwareCheckTests() => File.WriteAllText(Path.Combine(_dir, "printers.json"),
        """[{"ModelName":"Z9","FirmwareVersion":"LION_00_22_01.1","Culture":"fr-FR"},{"ModelName":"Z9","FirmwareVersion":"LION_00_21_11.2","Culture":"Global"}]""");

    public void Dispose() => Directory.Delete(_dir, true);

    static bool Check(string model, string fw, string culture, string dir) =>
        CheckFirmware.CheckFirmware.UpdateNeeded(modelName: model, firmwareVersion: fw, culture: culture, dir: dir);

    [Fact]
    public void Older_firmware_needs_an_update_and_the_first_matching_culture_decides()
    {
        // For en-US only the Global entry matches. An older version needs an update, and an equal
        // version (second assertion) does not.
        Assert.True(Check("Z9", "LION_00_20_01.0", "en-US", _dir));
        Assert.False(Check("Z9", "LION_00_21_11.2", "en-US", _dir));
        // For fr-FR the fr-FR entry, which is listed first, is used. Its newer version means an
        // update is needed even though the version equals the Global one.
        Assert.True(Check("Z9", "LION_00_21_11.2", "fr-FR", _dir));
        // A model that is not in the list never needs an update.
        Assert.False(Check("Other", "LION_00_01_01.0", "en-US", _dir));
    }

    [Fact]
    public void The_shipped_model_list_is_read_from_the_program_folder_and_a_missing_list_throws()
    {
        Assert.False(Check("IXVEVO DesignJet Z9 Pro 64in", "LION_99_99_99.9", "en-US", AppContext.BaseDirectory));
        Assert.False(Check("IXVEVO DesignJet XL 3800", "10.0.0.0", "en-US", AppContext.BaseDirectory));
        // ThrowsAny also accepts subclasses of IOException, such as the exception for a missing
        // directory.
        Assert.ThrowsAny<IOException>(() => Check("Z9", "1", "en-US", Path.Combine(_dir, "none")));
    }
}
