/*
 * Checks how IppTranslationsManager parses a downloaded strings file. A stub HTTP handler plays
 * the printer and returns a fixed status and body. The manager is set to English and given one URI
 * for "en". Lookups then run on whatever that single download produced.
 */
using System.Net;
using IXVEVO.PSA.Tests.Helpers;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;

namespace IXVEVO.PSA.Tests.PelbeVex;

/// <summary>
/// Job 2: the printer's localized strings that MediaSourceHandler and JobFolderStyleHandler look up, downloaded through
/// WebClientWrapper; the printer's answer is a stand-in HTTP handler.
/// </summary>
public class PrinterStringsTests
{
    /// <summary>
    /// Returns "en", which matches the only key in the URI map given to Initialize.
    /// </summary>
    sealed class English : ILocalLanguageProvider
    {
        public string GetLocalLanguage() => "en";
    }

    /// <summary>
    /// Answers every request with the same status and body, whatever the URL.
    /// </summary>
    sealed class Printer(HttpStatusCode status, string body) : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            Task.FromResult(new HttpResponseMessage(status) { Content = new StringContent(body) });
    }

    static IppTranslationsManager Strings(HttpStatusCode status, string body)
    {
        var strings = new IppTranslationsManager(new English(), new ListLogger(), new WebClientWrapper(new HttpClient(new Printer(status, body))), new StringWrapper());
        // The assertions right after this call expect the strings to be loaded already.
        strings.Initialize(new() { ["en"] = new Uri("http://printer.example/en.strings") });
        return strings;
    }

    [Fact]
    public void A_repeated_key_keeps_the_later_strings_and_a_failed_download_leaves_none()
    {
        // The key "media-source.main-roll" appears twice; the later value "Main roll" wins, and
        // the lookup uses the name without the "media-source." prefix.
        var strings = Strings(HttpStatusCode.OK, "\"media-source.main-roll\"=\"Roll\";\"media-source.main-roll\"=\"Main roll\";\"media-source.tray-1\"=\"Tray\";");
        Assert.Equal("Main roll", strings.GetIppTranslation("main-roll"));
        Assert.Equal("Tray", strings.GetIppTranslation("tray-1"));

        // After a 404, even a key the stub body would have held looks up to an empty string.
        Assert.Equal("", Strings(HttpStatusCode.NotFound, "").GetIppTranslation("tray-1"));
    }
}
