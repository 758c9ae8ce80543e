/*
 * Data shapes for the printer's media profile JSON, read with System.Text.Json.
 * DunePaperManagement holds the profile array, and each Mediaprofile holds colour resources with
 * selectors and links. Link carries the href used to download a profile. Apart from
 * DuneMediaListVersion, which maps keys with JsonPropertyName, properties bind by their own names.
 * Default deserialization is case-sensitive, so those lower-case names must match the JSON keys
 * exactly.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Text.Json.Serialization;

namespace IccDuneConnector.Proxy
{
    /// <summary>
    /// Reply to the version-only query. The service reads only MediaListVersion from it.
    /// </summary>
    public class DuneMediaListVersion
    {
        [JsonPropertyName("version")]
        public string Version { get; set; }

        [JsonPropertyName("mediaListVersion")]
        public string MediaListVersion { get; set; }
    }


    public class DunePaperManagement
    {
        public string version { get; set; }
        public string mediaListVersion { get; set; }
        public Mediaprofile[] mediaProfiles { get; set; }
        public Link[] links { get; set; }
    }

    public class Mediaprofile
    {
        public string id { get; set; }
        public string donorId { get; set; }
        public string mediaType { get; set; }
        public string family { get; set; }
        public string localizedFamily { get; set; }
        public string categoryClass { get; set; }
        public string localizedName { get; set; }
        public string visible { get; set; }
        public string factory { get; set; }
        public string _protected { get; set; }
        public string glossEnhancerSupported { get; set; }
        public string cutterSupported { get; set; }
        public string borderlessSupported { get; set; }
        public string blueprintSupported { get; set; }
        public string omesVersion { get; set; }
        /// <summary>
        /// Backing store for checksum. The value is held in a SecureString instead of a managed
        /// string field.
        /// </summary>
        private SecureString? _checksum;
        public string checksum
        {
            get
            {
                if (_checksum == null) 
                    return null;
                // Copies the secret into an unmanaged buffer and builds a new managed string from
                // it. The buffer is zeroed and freed in finally even if the copy fails, and each
                // get returns a fresh string.
                IntPtr _unmanagedString = Marshal.SecureStringToGlobalAllocUnicode(_checksum);
                try
                {
                    return Marshal.PtrToStringUni(_unmanagedString);
                }
                finally
                {
                    Marshal.ZeroFreeGlobalAllocUnicode(_unmanagedString);
                }
            }
            set
            {
                // The previous SecureString is disposed before being replaced. Null clears the
                // value; otherwise the characters are copied one by one and the store is made
                // read-only.
                _checksum?.Dispose();
                if (value == null)
                {
                    _checksum = null;
                    return;
                }
                _checksum = new SecureString();
                foreach (char c in value)
                    _checksum.AppendChar(c);
                _checksum.MakeReadOnly();
            }
        }
        public Colorresource[] colorResources { get; set; }
        public Link[] links { get; set; }
    }

    public class Colorresource
    {
        /// <summary>
        /// The same id may appear on several resources of one profile, and the converter keeps only
        /// the first per id.
        /// </summary>
        public string id { get; set; }
        public Selectors selectors { get; set; }
        public Link[] links { get; set; }
    }

    public class Selectors
    {
        public string printQuality { get; set; }
        public string glossEnhancer { get; set; }
        public string extraPasses { get; set; }
        public string econoFast { get; set; }
        public string maximumDetail { get; set; }
    }

    public class Link
    {
        public string href { get; set; }
        public string rel { get; set; }
    }
}
