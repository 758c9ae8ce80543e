namespace PelbeVex.HooksService
{
    public readonly record struct ClickVersionResult(string Version, bool IsSilentInstall);

    /// <summary>
    /// A status value as the companion app's service answers it.
    /// </summary>
    public readonly record struct ClickNetStatusValue(string value);
}
