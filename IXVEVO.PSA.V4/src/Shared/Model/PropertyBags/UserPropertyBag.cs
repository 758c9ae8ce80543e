/*
 * Stores per-user settings as the inner text of named nodes under the "UPB\\UPB" persistence key.
 * Every property read goes through GetString and every write through SetString, which saves the
 * whole key right away, so no separate save step is needed. DisplayUnit falls back to a
 * culture-based default when nothing is stored. ShowDescription keeps its boolean as the text
 * "true" or "false".
 */
using IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces;
using PelbeVex.Constants;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Globalization;

namespace IXVEVO.PSA.V4.Shared.Model.PropertyBags
{
    public class UserPropertyBag : IUserPropertyBag
    {
        private readonly IStringWrapper _string;
        private readonly IPersistenceManager _persistenceManager;

        public UserPropertyBag(IStringWrapper stringWrapper, IPersistenceManager persistenceManager)
        {
            _string = stringWrapper;
            _persistenceManager = persistenceManager;
        }

        public string CustomMediaSizesString
        {
            get => GetString("CustomMediaSizesString");
            set => SetString("CustomMediaSizesString", value);
        }

        public string DisplayUnit
        {
            get => GetDisplayUnit();
            set => SetString("Units", value);
        }

        public bool ShowDescription
        {
            // Only the exact, case-sensitive text "true" reads as true. An empty or other value
            // reads as false.
            get => this.GetString("SettingsPopupShowDescription").Equals("true");
            set => this.SetString("SettingsPopupShowDescription", value ? "true" : "false");
        }

        /// <summary>
        /// A stored "Units" value wins. An empty or null one falls back to the culture default.
        /// </summary>
        private string GetDisplayUnit()
        {
            var result = GetString("Units");
            if (_string.IsNullOrEmpty(GetString("Units")))
                result = GetDefaultDisplayUnit();
            return result;
        }

        /// <summary>
        /// Only an exact culture-name match from the list gives "inch", so "en-US" gives "inch"
        /// while "en-GB" or the neutral "en" gives "mm".
        /// </summary>
        private string GetDefaultDisplayUnit()
        {
            string[] inchCultures = new string[] { "en-US", "my-MM", "en-LR", "ff-Latn-LR", "vai-Latn-LR", "vai-Vaii-LR" };
            string cultureName = CultureInfo.CurrentCulture.Name;
            if (Array.IndexOf(inchCultures, cultureName) < 0)
                return "mm";
            return "inch";
        }

        /// <summary>
        /// Assumes the persistence manager returns a node for the property name. Its text is
        /// returned as stored.
        /// </summary>
        private string GetString(string propertyName)
        {
            return _persistenceManager.GetFeaturePersistenceNode("UPB\\UPB", propertyName).InnerText;
        }

        /// <summary>
        /// Sets the node text first, then saves the whole "UPB\\UPB" document fetched through the
        /// indexer, so each assignment is persisted immediately.
        /// </summary>
        private void SetString(string propertyName, string value)
        {
            _persistenceManager.GetFeaturePersistenceNode("UPB\\UPB", propertyName).InnerText = value;
            _persistenceManager.Save("UPB\\UPB",
                _persistenceManager["UPB\\UPB"]);
        }
    }
}
