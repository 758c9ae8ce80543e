namespace PelbeVex.HooksService
{
    public readonly record struct ClickVersionResult(string Version, bool IsSilentInstall);
}
