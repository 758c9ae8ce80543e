namespace PelbeVex.Constants
{
    /// <summary>
    /// Print schema option names, used through nameof to build "psk:" option names.
    /// </summary>
    public enum PrintSchemaConstants
    {
        Standard,
        Reverse,
    }
}
