/*
 * Media type lookup over a settable paper info wrapper. It returns a media category and tests
 * whether a media supports a property.
 */
using PelbeVex.Helpers.Xml.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints
{
    public interface IMediaTypeConstraints
    {
        public IXmlMediaTypeInfoWrapper Papers { get; set; }

        public string GetMediaCategory(string media);

        public bool IsPropertySupported(string media, string property);
    }
}
