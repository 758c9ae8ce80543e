using Windows.Storage;
using Windows.Storage.Streams;

namespace PelbeVex.Interfaces;

/// <summary>
/// Provides methods for creating input and output file streams for XPS data streams.
/// </summary>
public interface IXpsDataStreamHelper
{
    /// <summary>
    /// Creates an input file stream for reading XPS data.
    /// </summary>
    /// <returns>An IRandomAccessStream object representing the input file stream.</returns>
    IRandomAccessStream CreateInputStorageFileStream();

    /// <summary>
    /// Creates an output file stream for writing XPS data.
    /// </summary>
    /// <returns>An IRandomAccessStream object representing the output file stream.</returns>
    IRandomAccessStream CreateOutputStorageFileStream();
}
