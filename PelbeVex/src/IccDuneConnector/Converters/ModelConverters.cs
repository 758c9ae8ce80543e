/*
 * Flattens media profiles from the printer's JSON into CommonProfile records, one per distinct
 * colour resource id that carries a download link. The conversion uses yield, so nothing runs
 * until the caller enumerates the result. Selectors are mapped separately into a
 * CommonProfilingKey.
 */
using IccSyncCommonModels.Models;

namespace IccDuneConnector.Converters
{
    public static class ModelConverters
    {
        public static IEnumerable<CommonProfile> ToCommonProfileList(this IccDuneConnector.Proxy.Mediaprofile[] profiles)
        {
            foreach (var profile in profiles)
            {
                // When several resources share an id, only the first of them supplies the name,
                // link and selectors for that id.
                var colorResourcesIdList = profile.colorResources.Select(e => e.id).Distinct();

                foreach (var colorResourcesId in colorResourcesIdList)
                {
                    string? cLorResourceLink = profile.colorResources.FirstOrDefault(e => e.id == colorResourcesId)?.links?.FirstOrDefault()?.href;
                    if (cLorResourceLink == null)
                    {
                        // A resource without an href produces no profile.
                        continue;
                    }

                    // The name joins localizedName and the print quality, so "Glossy" and "best"
                    // give "Glossy_best". The null-forgiving operator on the selector lookup holds
                    // because a resource with this id was already found for the link.
                    yield return new CommonProfile
                    {
                        IccName = profile.localizedName + "_" + profile.colorResources.FirstOrDefault(e => e.id == colorResourcesId)?.selectors?.printQuality,
                        IccId = profile.id,
                        MediumId = profile.donorId,
                        Revision = profile.omesVersion,
                        DownloadEndPoint = cLorResourceLink,
                        CheckSum = profile.checksum,

                        Selectors = ToCommonProfilingKey(profile.colorResources.FirstOrDefault(e => e.id == colorResourcesId)!.selectors),
                    };
                }
            }
        }

        public static CommonProfilingKey ToCommonProfilingKey(this IccDuneConnector.Proxy.Selectors selectors)
        {
            return new CommonProfilingKey
            {
                Enhancer = selectors.glossEnhancer,
                ExtraPasses = selectors.extraPasses,
                MaximumDetail = selectors.maximumDetail,
                Quality = selectors.printQuality,
                Econofast = selectors.econoFast,
            };
        }
    }
}
