/*
 * Disables configuration features by editing the print ticket and print capability DOM documents
 * passed in.
 */
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    public interface IDriverConfigFeatureApplier
    {
        /// <summary>
        /// Disables the config features.
        /// </summary>
        void DisableConfigFeatures(XmlDocument ptDoc, XmlDocument pcDoc);

    }
}
