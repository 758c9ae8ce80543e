namespace PelbeVex.Interfaces;

/// <summary>
/// Looks up target software versions from the SWLS index.
/// </summary>
public interface ISWLSManager
{
    /// <summary>
    /// Retrieves the target versions for a given index.
    /// </summary>
    /// <param name="index">The index to search the target versions for. If null or empty, the index is fetched using GetSWLSIndexString.</param>
    /// <returns>A dictionary of target identities and their corresponding versions.</returns>
    Dictionary<Version, string> GetTargetSoftwareVersions(string index, string targetSoftware = "HP Click");

    /// <summary>
    /// Retrieves the SWLS index string once treated
    /// </summary>
    string GetSWLSIndexString();
}
