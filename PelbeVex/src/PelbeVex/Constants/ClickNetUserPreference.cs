namespace PelbeVex.Constants
{
    /// <summary>
    /// The user's answer to a companion-app preference, as the service spells it.
    /// </summary>
    public enum ClickNetUserPreference
    {
        OPTIN,
        OPTOUT,
    }
}
