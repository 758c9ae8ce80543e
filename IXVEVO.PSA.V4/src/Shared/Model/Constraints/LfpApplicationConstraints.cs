/*
 * Holds two fixed, lazily built tables keyed by Print Schema feature names and by application
 * keys, exposed through IApplicationConstraints for other code to consult.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints
{
    public class LfpApplicationConstraints : IApplicationConstraints
    {
        private Dictionary<string, List<Dictionary<string, XName>>> _disableFeatureOn;
        private Dictionary<string, string> _disableFeaturesPasstrough;

        /// <summary>
        /// Maps a prefixed feature name to a list of single-entry dictionaries. Each entry pairs an
        /// application key with an XName that is null for most entries. The only non-null value is
        /// the local option name on the hp:PageRotate entry.
        /// </summary>
        public Dictionary<string, List<Dictionary<string, XName>>> DisableFeatureOn
        {
            get
            {
                // The table is built on the first get and the same instance is returned
                // afterwards, so changes made by callers persist.
                if (_disableFeatureOn == null)
                {
                    _disableFeatureOn = new Dictionary<string, List<Dictionary<string, XName>>>();
                    _disableFeatureOn["psk:PageOrientation"] = new List<Dictionary<string, XName>>() { new Dictionary<string, XName>() { { "WINWORD", null } }, new Dictionary<string, XName>() { { "EXCEL", null } }, new Dictionary<string, XName>() { { "POWERPNT", null } } };
                    _disableFeatureOn["psk:PageMediaSize"] = new List<Dictionary<string, XName>>() { new Dictionary<string, XName>() { { "WINWORD", null } }, new Dictionary<string, XName>() { { "EXCEL", null } } };
                    _disableFeatureOn["psk:PageColorManagement"] = new List<Dictionary<string, XName>>() { new Dictionary<string, XName>() { { "PHOTOSHOP", null } } }; // Disable PageColorManagement for Photoshop
                    _disableFeatureOn["psk:JobCopiesAllDocuments"] = new List<Dictionary<string, XName>>() { new Dictionary<string, XName>() { { "ACAD", null } }, 
                        new Dictionary<string, XName>() { { "DWGVIEWR", null } }, 
                        new Dictionary<string, XName>() { { "PHOTOSHOP", null } }, 
                        new Dictionary<string, XName>() { { "ILLUSTRATOR", null } }}; // Disable JobCopiesAllDocuments for ACAD, Photoshop, Illustrator & DWG Viewer
                    _disableFeatureOn["psk:PageScaling"] = new List<Dictionary<string, XName>>() { new Dictionary<string, XName>() { { "REVU", null } } };
                    // The string assigned here becomes a namespace-less XName through the implicit
                    // string conversion.
                    _disableFeatureOn["hp:PageRotate"] = new List<Dictionary<string, XName>>() { new Dictionary<string, XName>() { { "REVU", "NoRotation" } } };
                    _disableFeatureOn["psk:DocumentCollate"] = new List<Dictionary<string, XName>>() { new Dictionary<string, XName>() { { "ILLUSTRATOR", null } } }; //Disable DocumentCollate for ILLUSTRATOR
                }
                return _disableFeatureOn;
            }
        }

        /// <summary>
        /// Maps an application key to a version-formatted string. Like the table above, it is built
        /// on first access and then reused.
        /// </summary>
        public Dictionary<string, string> DisableFeaturesPasstrough
        {
            get
            {
                if (_disableFeaturesPasstrough == null)
                {
                    _disableFeaturesPasstrough = new Dictionary<string, string>();
                    _disableFeaturesPasstrough["ILLUSTRATOR"] = "29.8.0";
                    _disableFeaturesPasstrough["PDFPASSTHROUGHTESTAPP"] = "1.0.0.0";
                    _disableFeaturesPasstrough["PHOTOSHOP"] = "26.11.0";
                }
                return _disableFeaturesPasstrough;
            }
        }
    }
}
