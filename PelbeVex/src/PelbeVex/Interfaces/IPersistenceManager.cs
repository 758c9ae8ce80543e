using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Interfaces;

/// <summary>
/// Per-queue cache of saved settings, kept as an XML document keyed by queue name.
/// </summary>
public interface IPersistenceManager
{
    /// <summary>
    /// Checks if the persistence cache is already built
    /// </summary>
    bool IsCached(string queueName);

    /// <summary>
    /// Verify if the persistence cache is built, if not it build it
    /// </summary>
    /// <returns>True if the persistence is built successfully</returns>
    bool Build(string queueName);

    /// <summary>
    /// Returns the current persistence cache xml
    /// </summary>
    XmlDocument this[string queueName] { get; }

    /// <summary>
    /// Save the persistence cache
    /// </summary>
    void Save(string queueName, XmlDocument persistenceCache);

    /// <summary>
    /// Returns the node of the specified feature in the persistence cache
    /// </summary>
    IXmlNode GetFeaturePersistenceNode(string queueName, string featureNodeName);
    /// <summary>
    /// Returns the node of the specified feature in the persistence cache
    /// </summary>
    IXmlNode GetFeaturePersistenceNode(XmlDocument persistenceCache, string featureNodeName);

    /// <summary>
    /// Reports whether the queue has not yet been marked as having run once.
    /// </summary>
    bool IsFirstRun(string queueName);
    
    /// <summary>
    /// Marks the queue as run; pass false for save to change the cache without writing it out, for
    /// example when a later Save call will follow.
    /// </summary>
    void SetFirstRun(string queueName, bool save = true);

    /// <summary>
    /// Returns the persistence manager wrapper for the specified queue
    /// </summary>
    IXmlPersistenceCacheWrapper GetPersistenceCacheWrapper(string queueName);
}
