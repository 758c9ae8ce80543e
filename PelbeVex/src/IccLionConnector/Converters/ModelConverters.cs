/*
 * Converts between the SOAP service's profile types and the shared CommonProfile model.
 * ToProfilingKey is the inverse of ToCommonProfilingKey, and GetProfileAsync uses it to build
 * profile requests.
 */
using IccSyncCommonModels.Models;

namespace IccLionConnector.Converters
{
    public static class ModelConverters
    {
        /// <summary>
        /// Maps each profile lazily and leaves DownloadEndPoint and CheckSum unset.
        /// </summary>
        public static IEnumerable<CommonProfile> ToCommonProfileList(this IccLionConnector.Services.Profile[] profiles)
        {
            foreach (var profile in profiles)
            {
                yield return new CommonProfile
                {
                    IccName = profile.iccName,
                    IccId = profile.iccId,
                    MediumId = profile.mediumId,
                    Revision = profile.Revision,
                    Selectors = ToCommonProfilingKey(profile.Selectors),
                };
            }
        }

        /// <summary>
        /// The colour space is cast by numeric value, so both ColorSpacesEnum types must keep the
        /// same number for each member. The cast does not check that the value is defined in the
        /// target enum.
        /// </summary>
        public static CommonProfilingKey ToCommonProfilingKey(this IccLionConnector.Services.ProfilingKey selectors)
        {
            return new CommonProfilingKey
            {
                ColorSpace = (ColorSpacesEnum)selectors.ColorSpace,
                Enhancer = selectors.GlossEnhancer,
                ExtraPasses = selectors.ExtraPasses,
                IsColorSpaceSpecified = selectors.ColorSpaceSpecified,
                MaximumDetail = selectors.MaximumDetail,
                Quality = selectors.Quality,
                Econofast = selectors.Econofast,
            };
        }
        /// <summary>
        /// Mirrors ToCommonProfilingKey field by field, with GlossEnhancer and Enhancer mapped onto
        /// each other.
        /// </summary>
        public static IccLionConnector.Services.ProfilingKey ToProfilingKey(this CommonProfilingKey selectors)
        {
            return new IccLionConnector.Services.ProfilingKey
            {
                ColorSpace = (IccLionConnector.Services.ColorSpacesEnum)selectors.ColorSpace,
                GlossEnhancer = selectors.Enhancer,
                ExtraPasses = selectors.ExtraPasses,
                ColorSpaceSpecified = selectors.IsColorSpaceSpecified,
                MaximumDetail = selectors.MaximumDetail,
                Quality = selectors.Quality,
                Econofast = selectors.Econofast,
            };
        }
    }
}
