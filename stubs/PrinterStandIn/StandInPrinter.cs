// Stands in for a large-format printer's media-profile services (ICC download, job 3): the Dune REST endpoints
// (HTTPS on 443, self-signed certificate made at start) and the Lion paper-management SOAP endpoint (HTTP on the
// port given). Every answer (list version, checksums, base64 bodies, SOAP envelopes) is computed from the media
// it is given. Listens on 127.0.0.1 only.
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Stubs.PrinterStandIn;

/// <summary>One ICC profile of a medium: the print-mode selectors it was made for, its colour space and its body.</summary>
public sealed record StandInProfile(string Quality, string GlossEnhancer, string ExtraPasses, string MaximumDetail,
    string EconoFast, string ColorSpace, byte[] Body);

/// <summary>A medium with its revision and profiles; its checksum is SHA-256 (hex) over the profile bodies.</summary>
public sealed record StandInMedium(string Id, string Name, string Revision, params StandInProfile[] Profiles)
{
    public string Checksum => Convert.ToHexString(SHA256.HashData(Profiles.SelectMany(p => p.Body).ToArray()));
    public string IccName(StandInProfile p) => Name + "_" + p.Quality;
}

public sealed class StandInPrinter : IDisposable
{
    const string Cdm = "/cdm/mediaProfile/v1/mediaProfiles";
    static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/",
        Pm = "http://www.bpo.hp.com/PaperManagement", Eo = "http://www.bpo.hp.com/EngineOperations";
    readonly StandInMedium[] _media;
    readonly WebApplication _app;
    int _profileRequests;

    /// <summary>Profile bodies asked for so far (Dune downloads and Lion getProfile calls).</summary>
    public int ProfileRequests => _profileRequests;

    /// <summary>Changes whenever a medium, its revision or a profile body changes.</summary>
    public string ListVersion => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(
        string.Join(";", _media.Select(m => m.Id + "/" + m.Revision + "/" + m.Checksum)))))[..16];

    public StandInPrinter(int lionPort, params StandInMedium[] media)
    {
        _media = media;
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k =>
        {
            k.Listen(IPAddress.Loopback, 443, o => o.UseHttps(SelfSigned()));
            k.Listen(IPAddress.Loopback, lionPort);
        });
        _app = builder.Build();
        _app.MapGet(Cdm, (HttpRequest request) => request.Query["expansion"] == "mediaListVersionOnly"
            ? Results.Json(new { version = "1.0", mediaListVersion = ListVersion })
            : Results.Json(DuneList()));
        _app.MapGet(Cdm + "/{id}/colorResources/{index:int}/icc", (string id, int index) =>
        {
            Interlocked.Increment(ref _profileRequests);
            var profile = _media.FirstOrDefault(m => m.Id == id)?.Profiles.ElementAtOrDefault(index);
            return profile == null ? Results.NotFound() : Results.Text(Convert.ToBase64String(profile.Body));
        });
        _app.MapPost("/", async (HttpRequest request) =>
        {
            var body = (await XDocument.LoadAsync(request.Body, LoadOptions.None, default)).Root!.Element(Soap + "Body")!.Elements().First();
            return Results.Text(new XElement(Soap + "Envelope", new XElement(Soap + "Body", Lion(body))).ToString(),
                "text/xml; charset=utf-8");
        });
        _app.StartAsync().GetAwaiter().GetResult();
    }

    object DuneList() => new
    {
        version = "1.0",
        mediaListVersion = ListVersion,
        mediaProfiles = _media.Select(m => new
        {
            id = m.Id, donorId = m.Id, localizedName = m.Name, omesVersion = m.Revision, checksum = m.Checksum,
            colorResources = m.Profiles.Select((p, i) => new
            {
                id = m.Id + "-" + i,
                selectors = new { printQuality = p.Quality, glossEnhancer = p.GlossEnhancer, extraPasses = p.ExtraPasses,
                    econoFast = p.EconoFast, maximumDetail = p.MaximumDetail },
                links = new[] { new { rel = "icc", href = $"{Cdm}/{m.Id}/colorResources/{i}/icc" } },
            }),
        }),
    };

    XElement Lion(XElement request)
    {
        switch (request.Name.LocalName)
        {
            case "GETMEDIUMLISTREQUEST":
                return new XElement(Pm + "GETMEDIUMLISTRESPONSE", new XAttribute("outcome", "OK"),
                    new XElement(Pm + "MediumList", new XElement(Eo + "Version", ListVersion), _media.Select(m =>
                        new XElement(Eo + "Medium", new XElement(Eo + "MediumId", m.Id), new XElement(Eo + "MediaChecksum", m.Checksum),
                            new XElement(Eo + "Revision", m.Revision), m.Profiles.Select(p => new XElement(Eo + "ProfilingTicket",
                                new XAttribute("iccName", m.IccName(p)), new XElement(Eo + "Key", Key(p))))))));
            case "GETPROFILEREQUEST":
                Interlocked.Increment(ref _profileRequests);
                var medium = _media.FirstOrDefault(m => m.Id == (string)request.Element(Pm + "MediumId"));
                var asked = Key(request.Element(Pm + "Key"));
                // A profile is found by its selectors and by the public id of its colour space (PRINTER_RGB is PRINTER-RGB).
                var profile = medium?.Profiles.FirstOrDefault(p => (string)request.Attribute("profileId") == p.ColorSpace.Replace('_', '-')
                    && Key(p).Select(e => e.ToString()).SequenceEqual(asked.Select(e => e.ToString())));
                return new XElement(Pm + "GETPROFILERESPONSE",
                    new XAttribute("outcome", medium == null ? "MEDIUM-DOESNT-EXIST" : profile == null ? "PROFILE-DOESNT-EXIST" : "OK"),
                    profile == null ? null : new XElement(Pm + "ProfileContents", Convert.ToBase64String(profile.Body)));
            default:
                return new XElement(Pm + request.Name.LocalName.Replace("REQUEST", "RESPONSE"), new XAttribute("outcome", "NOT-IMPLEMENTED"));
        }
    }

    /// <summary>The profiling key's elements in the service's order; selectors a profile lacks are left out.</summary>
    static IEnumerable<XElement> Key(StandInProfile p) =>
        new[] { ("Quality", p.Quality), ("GlossEnhancer", p.GlossEnhancer), ("MaximumDetail", p.MaximumDetail),
                ("ExtraPasses", p.ExtraPasses), ("ColorSpace", p.ColorSpace), ("Econofast", p.EconoFast) }
            .Where(s => s.Item2 != null).Select(s => new XElement(Eo + s.Item1, s.Item2));

    static IEnumerable<XElement> Key(XElement key) => key?.Elements().Select(e => new XElement(e.Name, e.Value)) ?? [];

    static X509Certificate2 SelfSigned()
    {
        using var key = ECDsa.Create();
        using var cert = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256)
            .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
        return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx), null);
    }

    public void Dispose()
    {
        _app.StopAsync().GetAwaiter().GetResult();
        _app.DisposeAsync().AsTask().GetAwaiter().GetResult();
    }
}
