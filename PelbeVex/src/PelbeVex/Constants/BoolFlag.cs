namespace PelbeVex.Constants
{
    /// <summary>
    /// Boolean attribute values, written through nameof(...).ToLower().
    /// </summary>
    public enum BoolFlag
    {
        True,
        False,
    }
}
