using IXVEVO.PSA.PSALib.Utilities;
using IXVEVO.PSA.Tests.Helpers;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using Windows.Foundation;
using Windows.Storage;

namespace IXVEVO.PSA.Tests.PSALib;

/// <summary>
/// Job 9: the survey check of the job UI. It shows the survey when no date is stored or the
/// waiting period (SurveyDays, else 7 days) has passed; the date is stored when it is shown.
/// </summary>
public class SurveyTests
{
    /// <summary>The survey date file, kept in memory (no file object is needed).</summary>
    sealed class MemoryDateFile : IStorageFileWrapper
    {
        public string Text = "";
        public IStorageFile CreateFileInRoamingFolder(string name) => null;
        public Task<string> ReadTextAsync(IStorageFile storageFile) => Task.FromResult(Text);
        public void WriteText(IStorageFile storageFile, string text) => Text = text;
        public IAsyncOperation<IStorageFile> GetFileFromPathAsync(string path) => throw new NotSupportedException();
        public IAsyncOperation<IStorageItem> TryGetFileFromRoamingFolder(string name) => throw new NotSupportedException();
        public Task<IStorageFile> CreateFileAsyncInRoamingFolder(string name) => throw new NotSupportedException();
        public Task WriteTextAsync(IStorageFile storageFile, string text) => throw new NotSupportedException();
    }

    sealed class Settings : IRhineheartHelper
    {
        public string SurveyDays { get; set; } = "";
        public string SurveyURL => "";
        public string SurveyPreview => "off";
        public int ManagedPrinters => 1;
        public string SurveyFiles => "";
        public bool IsRhineheartAvailableAsync() => false;
        public bool IsRhineheartAvailable() => false;
    }

    [Fact]
    public void Survey_shows_once_per_waiting_period_and_showing_it_stores_the_date()
    {
        var file = new MemoryDateFile();
        var settings = new Settings();
        var survey = new SurveyUtilities(new ListLogger(), new DateTimeWrapper(), file, null, null, null, settings, null);
        string daysAgo(int days) => DateTime.Now.AddDays(-days).Ticks.ToString();

        Assert.True(survey.checkNPSSurvey(false));
        survey.WriteDate(true);
        Assert.False(survey.checkNPSSurvey(false));

        file.Text = daysAgo(8);
        Assert.True(survey.checkNPSSurvey());
        Assert.False(survey.checkNPSSurvey(false));

        file.Text = daysAgo(8);
        settings.SurveyDays = "10";
        Assert.False(survey.checkNPSSurvey(false));
    }
}
