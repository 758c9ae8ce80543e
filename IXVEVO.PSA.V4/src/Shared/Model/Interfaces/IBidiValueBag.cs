namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    /// <summary>
    /// Values read from the printer over the bidirectional channel.
    /// </summary>
    public interface IBidiValueBag
    {
        string FeatureAccessControl { get; }

        /// <summary>
        /// Gets information about whether 'Copying and Faxing' compound feature should be locked by Local Quota when printer is connected to Copy server.
        /// </summary>
        /// <value>
        /// <c>true</c> if 'Copying and Faxing' compound feature should be locked by Local Quota; otherwise, <c>false</c>.
        /// </value>
        string FeatureAccessControlByLocalQuota { get; }

        /// <summary>
        /// The model name as the printer reports it over the bidirectional channel.
        /// </summary>
        string ModelName { get; }
        /// <summary>
        /// Largest number of sheets per set for each fold type; callers compare sheet counts
        /// against these.
        /// </summary>
        int Bidi_CFold_MaxSheetsPerSet { get; }
        int Bidi_VFold_MaxSheetsPerSet { get; }
        string CompatibleID { get; }
        string Bidi_SecureEncryptJobStorage { get; }
        /// <summary>
        /// Length limits for a stored encrypted job's password, read from the printer.
        /// </summary>
        int Bidi_SecureEncryptJobStorage_MaxLength { get; }
        int Bidi_SecureEncryptJobStorage_MinLength { get; }
        string Bidi_SecureEncryptJobStorage_AlphaNumeric { get; }
        int PagesPerMinute { get; }
        string BidiList_mediaType { get; }
        string BidiList_mediaSize { get; }
        /// <summary>
        /// Quota printing state reported by the printer, kept as the raw string.
        /// </summary>
        string  QuotaPrinting { get; }
    }
}
