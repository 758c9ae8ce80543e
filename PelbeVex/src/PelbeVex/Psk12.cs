/*
 * Names under the psk12 prefix: prefixed keyword forms, bare local names for some of them, an
 * xmlns declaration, and four names with lower-case local parts.
 */
namespace PelbeVex
{
    public static class Psk12
    {
        public const string Prefix = "psk12";
        public const string Namespace = "http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12";
        /// <summary>
        /// Prefixed imageable size, loaded media size and imageable margin keywords.
        /// </summary>
        public const string Psk12PortraitImageableSize = "psk12:PortraitImageableSize";
        public const string Psk12BorderlessImageableSize = "psk12:BorderlessImageableSize";
        public const string Psk12MediaSizeLoaded = "psk12:MediaSizeLoaded";
        public const string Psk12LeftImageableMargin = "psk12:LeftImageableMargin";
        public const string Psk12RightImageableMargin = "psk12:RightImageableMargin";
        public const string Psk12TopImageableMargin = "psk12:TopImageableMargin";
        public const string Psk12BottomImageableMargin = "psk12:BottomImageableMargin";
        /// <summary>
        /// Repeats Namespace inside an xmlns attribute string, so the two must change together.
        /// </summary>
        public const string XmlnsPrintschemakeywordv12 = "xmlns:psk12=\"http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12\"";
        /// <summary>
        /// Bare local names for the first three prefixed keywords above; the margin keywords have
        /// no bare counterpart here.
        /// </summary>
        public const string PortraitImageableSize = "PortraitImageableSize";
        public const string BorderlessImageableSize = "BorderlessImageableSize";
        public const string MediaSizeLoaded = "MediaSizeLoaded";
        /// <summary>
        /// These names hold prefixed values with lower-case local parts; for example, MediaType
        /// holds psk12:mediaType, not a bare name.
        /// </summary>
        public const string MediaType = "psk12:mediaType";
        public const string xDimension = "psk12:xDimension";
        public const string yDimension = "psk12:yDimension";
        public const string unit = "psk12:unit";
    }
}
