namespace PelbeVex.Enums
{
    /// <summary>
    /// What kind of activation the app was started by, as the app's launch returns it.
    /// </summary>
    public enum ActivatedExceptionCode
    {
        ACT_KIND_DEFAULT = 0,
        ACT_KIND_TOASTNOTIFICATION = 1,
    }
}
