using PelbeVex.Helpers.Xml.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints
{
    /// <summary>
    /// Base of the special constraints that depend on the paper loaded: answers from the media type
    /// information (Papers) that SetConstraints hands in.
    /// </summary>
    public abstract class MediaTypeConstraints : IMediaTypeConstraints
    {
        public IXmlMediaTypeInfoWrapper Papers { get; set; }

        public string GetMediaCategory(string media)
        {
            return Papers.GetMediaCategory(media);
        }

        public bool IsPropertySupported(string media, string property)
        {
            return Papers.IsPropertySupported(media, property);
        }
    }
}
