/*
 * Keeps one XML persistence document per queue name in a static concurrent dictionary shared by
 * every instance, with each entry holding the document, its file path and the file's last write
 * time at load. The indexer and Build reload an entry when it is missing or when the file's
 * current last write time differs from the stored one. The file for a queue is persistence.xml in
 * the folder the queue helper reports, except the queue named UPB\UPB, which maps to
 * UserProperties.xml under the local cache folder. Save writes a document to the cached path and
 * rebuilds the entry so that the stored time matches the new file. Feature nodes are looked up by
 * name and created under the root when not found.
 */
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using Windows.Data.Xml.Dom;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using PelbeVex.Helpers.Xml;

namespace PelbeVex
{
    public class PersistenceManager : IPersistenceManager
    {
        private readonly IFileSystemManager? _fileMan = null;
        private readonly IPathWrapper? _path;
        private readonly IQueueHelper? _queue = null;
        private readonly IPSALogger? _log = null;
        private readonly IStringWrapper _string;
        private readonly IApplicationDataWrapper? _appData;
        private readonly IDirectoryWrapper _directory;
        private readonly IXmlManager? _xmlManager;

        /// <summary>
        /// Static, so every PersistenceManager instance reads and writes the same cache.
        /// </summary>
        private static readonly ConcurrentDictionary<string, PersistenceCacheItem> Items = new();

        /// <summary>
        /// Returns null for an empty name, and also when Build found no usable path, because Build
        /// then stores no entry.
        /// </summary>
        public XmlDocument this[string queueName]
        {
            get
            {
                if(_string.IsNullOrEmpty(queueName))
                {
                    return null;
                }

                // Reloads when the queue has no entry or when its file has changed on disk since
                // it was loaded.
                if (!IsCached(queueName) || IsFileTimeSpamExpired(queueName))
                {
                    if (!Build(queueName))
                    {
                        return null;
                    }
                }

                if (Items.TryGetValue(queueName, out PersistenceCacheItem item))
                {
                    return item.PersistenceCache;
                }

                return null;
            }
        }

        internal struct PersistenceCacheItem
        {
            public XmlDocument PersistenceCache { get; set; }
            /// <summary>
            /// Last write time of the file when it was loaded; IsFileTimeSpamExpired compares it
            /// for exact equality.
            /// </summary>
            public DateTime FileTimeSpan { get; set; }
            public string FilePath { get; set; }
        }

        public PersistenceManager(
            IFileSystemManager fileman,
            IPathWrapper path,
            IQueueHelper queue,
            IPSALogger log,
            IStringWrapper stringw,
            IApplicationDataWrapper applicationData,
            IDirectoryWrapper directory,
            IXmlManager xmlManager)
        {
            _fileMan = fileman;
            _path = path;
            _queue = queue;
            _log = log;
            _string = stringw;
            _appData = applicationData;
            _directory = directory;
            _xmlManager = xmlManager;
        }

        public bool Build(string queueName)
        {
            // Exact, case-sensitive match against the literal UPB\UPB.
            var upbQueue = string.Equals(queueName, "UPB\\UPB");
            var stopwatchOnpld = new Stopwatch();
            stopwatchOnpld.Start();
            if (_string.IsNullOrEmpty(queueName))
            {
                return false;
            }

            if (!IsCached(queueName) || IsFileTimeSpamExpired(queueName))
            {
                // The item is a struct, so this is a copy; the changed copy only takes effect when
                // it is stored back into Items below.
                var persistenceCache = Items.TryGetValue(queueName, out PersistenceCacheItem existing) ? existing : new PersistenceCacheItem() { FileTimeSpan = DateTime.Now, PersistenceCache = null, FilePath = string.Empty };
                // For a cached but expired queue this keeps the path already stored rather than
                // asking the queue helper again.
                var path = !upbQueue ? GetPersistenceCacheFileUriFromQueueName(queueName) : GetUpbFileUri();

                if (!_string.IsNullOrEmpty(path))
                {
                    var persistenceCacheXml = new XmlDocument();
                    // LoadPersistenceCache falls back to an empty Persistence root when the file
                    // is missing or cannot be read, so a stored document always has a root
                    // element.
                    LoadPersistenceCache(persistenceCacheXml, path);
                    // Taken after the load, so a later change on disk shows up as a time mismatch
                    // on the next lookup.
                    persistenceCache.FileTimeSpan = _fileMan.GetLastWriteTime(path);
                    persistenceCache.PersistenceCache = persistenceCacheXml;
                    persistenceCache.FilePath = path;
                    Items[queueName] = persistenceCache;
                }
                else
                {
                    // No entry is stored here, yet the method still returns true.
                    _log.E("Path is not a valid path for queue: " + queueName);
                }
            }

            stopwatchOnpld.Stop();
            _log.I(() => "Build() execution time taken: " + stopwatchOnpld.ElapsedMilliseconds.ToString());

            // True for any non-empty name, whether or not an entry was stored.
            return true;
        }

        /// <summary>
        /// Gets FilePath for UserProperties file
        /// </summary>
        private string GetUpbFileUri()
        {
            return _path.Combine(_appData.GetCurrentLocalCachePath(), "PELMELIA", "UserProperties.xml");
        }

        private string GetPath(string queueName)
        {
            if(Items.TryGetValue(queueName, out PersistenceCacheItem item))
            {
                return item.FilePath;
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds only when the queue is not cached at all; it does not check for expiry, so the
        /// given document overwrites whatever is on disk.
        /// </summary>
        public void Save(string queueName, XmlDocument persistenceCache)
        {
            if (!IsCached(queueName))
            {
                if (!Build(queueName))
                {
                    return;
                }
            }

            var path = GetPath(queueName);
            var dir = _path.GetDirectoryName(path);
            if(!_directory.Exists(dir))
            {
                _directory.CreateDirectory(dir);
            }
            _fileMan.WriteAllText(path, persistenceCache.GetXml());
            // Refreshes the stored write time; when the file time has changed, this also replaces
            // the cached document with a fresh parse of the text just written.
            Build(queueName);
        }

        public bool IsCached(string queueName)
        {
            return !_string.IsNullOrEmpty(queueName) && Items.ContainsKey(queueName);
        }

        /// <summary>
        /// The result of Build is not checked; when no entry exists, this[queueName] yields null
        /// and that is passed to the overload below.
        /// </summary>
        public IXmlNode GetFeaturePersistenceNode(string queueName, string featureNodeName)
        {
            if(!IsCached(queueName))
            {
                Build(queueName);
            }
            return GetFeaturePersistenceNode(this[queueName], featureNodeName);
        }

        /// <summary>
        /// Tries to get the node with name 'featureNodeName' if not found creates it under the root node.
        /// </summary>
        public IXmlNode GetFeaturePersistenceNode(XmlDocument persistenceCache, string featureNodeName)
        {
            IXmlNode feature = null;

            try
            {
                // A failed lookup is logged and treated like a node that was not found, so a new
                // node is created.
                feature = _xmlManager.GetXmlNodeByName(persistenceCache, featureNodeName);
            }
            catch(Exception ex)
            {
                _log.E(ex);
            }

            if (feature != null)
            {
                return feature;
            }

            var currentNode = persistenceCache.DocumentElement;
            var seperator = string.Empty;

            // "//" is tested first because any name containing it also contains "/". For "A/B", A
            // is appended to the root and B to A, and B is returned. A new chain is appended even
            // when some of these elements already exist.
            if(featureNodeName.Contains("//"))
            {
                seperator = "//";
            }
            else if(featureNodeName.Contains("/"))
            {
                seperator = "/";
            }

            if (!_string.IsNullOrWhiteSpace(seperator))
            {
                IXmlNode parentNode = currentNode;
                // RemoveEmptyEntries drops leading and trailing separators, so "/A/B/" gives A and
                // B.
                var nodes = featureNodeName.Split(seperator, StringSplitOptions.RemoveEmptyEntries);

                foreach (var node in nodes)
                {
                    feature = persistenceCache.CreateElement(node);
                    parentNode.AppendChild(feature);
                    parentNode = feature;
                }
            }
            else
            {
                feature = persistenceCache.CreateElement(featureNodeName);
                currentNode.AppendChild(feature);
            }

            return feature;
        }

        /// <summary>
        /// A queue with no entry counts as expired, so callers build it.
        /// </summary>
        private bool IsFileTimeSpamExpired(string queueName)
        {
            if (Items.TryGetValue(queueName, out PersistenceCacheItem item))
            {
                var lastWriteTime = _fileMan.GetLastWriteTime(item.FilePath);
                return !item.FileTimeSpan.Equals(lastWriteTime);
            }

            return true;
        }

        private void LoadPersistenceCache(XmlDocument persistenceCache, string path)
        {
            try
            {
                if (_fileMan.Exists(path))
                {
                    _xmlManager.LoadXml(persistenceCache, _fileMan.ReadAllText(path));
                    return;
                }
            }
            catch (System.Exception e)
            {
                _log.E(e);
            }

            _xmlManager.LoadXml(persistenceCache, "<Persistence></Persistence>");
        }

        private string GetPersistenceCacheFileUriFromQueueName(string queueName)
        {
            if (IsCached(queueName))
            {
                return GetPath(queueName);
            }

            // The path comes from the queue helper's folder; an empty folder is returned as is,
            // which makes Build log an error and store nothing.
            _log.I("Path is not built for queue: " + queueName);
            var queueUri = _queue.GetPath(queueName);
            if (_string.IsNullOrEmpty(queueUri))
            {
                return queueUri;
            }
            
            return _path.Combine(queueUri, "persistence.xml");
        }

        /// <summary>
        /// A missing FirstRun node is created empty, so a queue with no FirstRun node reports true.
        /// </summary>
        public bool IsFirstRun(string queueName)
        {
            return GetFeaturePersistenceNode(queueName, "FirstRun").InnerText.Length == 0;
        }

        public void SetFirstRun(string queueName, bool save = true)
        {
            // With save set to false, the change lives only in the cached document until a later
            // Save writes it.
            GetFeaturePersistenceNode(queueName, "FirstRun").InnerText = "false";

            if(save)
            {
                Save(queueName, this[queueName]);
            }
        }

        public IXmlPersistenceCacheWrapper GetPersistenceCacheWrapper(string queueName)
        {
            var xmlpcw = new XmlPersistenceCacheWrapper();
            // The wrapper gets the current cached document, which is null when the indexer finds
            // no entry.
            xmlpcw.Initialize(this[queueName]);
            return xmlpcw;
        }
    }
}
