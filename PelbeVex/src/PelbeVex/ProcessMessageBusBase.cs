/*
 * Exchanges JSON messages between two processes through a pair of text files in a queue's
 * directory, one file per direction, each paired with a lock file handled by the lock manager. The
 * constructor uses isBackground to choose which channel is read and which is written, so the two
 * sides mirror each other. Init must run before any read or write, because it builds the paths for
 * one queue and job. Outgoing messages are appended one per line. Incoming ones are consumed
 * either by type or all at once, and the all-at-once path raises MessageReceived. A watcher reruns
 * that path whenever the incoming lock file is deleted.
 */
using PelbeVex.Wrappers.Interfaces;
using PelbeVex.Interfaces;
using RalbeTia;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Linq;

namespace PelbeVex
{
    public abstract class ProcessMessageBusBase
    {
        /// <summary>
        /// Shared by reads and writes. Indentation stays off so each serialized message fits on one
        /// line, which the line-based readers below depend on.
        /// </summary>
        private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            WriteIndented = false
        };

        /// <summary>
        /// Channel and lock paths stay unset until Init builds them from the queue path and job id.
        /// </summary>
        protected string _incomingChannelPath;
        protected string _incomingLockPath;
        protected string _outgoingChannelPath;
        protected string _outgoingLockPath;
        /// <summary>
        /// Set true at the end of Init and cleared by Cleanup.
        /// </summary>
        protected bool _initialized;

        protected readonly IFileWrapper _file;
        protected readonly IPSALogger _log;
        protected readonly IStringWrapper _string;
        private readonly string _incomingChannelName;
        private readonly string _outgoingChannelName;
        private readonly IQueueHelper _queueHelper;
        private readonly IFileLockManager _lockManager;
        private readonly IGuidWrapper _guid;
        /// <summary>
        /// Both reading and writing use UTF-32, so the peer process must use the same encoding for
        /// the channel files.
        /// </summary>
        private readonly Encoding _encoding = Encoding.UTF32;
        private readonly IJsonSerializerWrapper _jsonSerializer;
        private readonly IPathWrapper _path;
        private readonly string _newLine = null;
        /// <summary>
        /// Guards Cleanup so repeated calls stop the watcher only once; Init clears it again after
        /// its own Cleanup call.
        /// </summary>
        private bool _isCleanedUp;

        private IFileSystemWatcher _incomingWatcher;
        /// <summary>
        /// Kept as a bare file name because watcher events report names relative to the watched
        /// directory, and OnIncomingLockDeleted compares against this value.
        /// </summary>
        private string _incomingLockFileName;
        protected readonly IWrapperFactory _wrapperFactory;

        public event EventHandler<MessageReceivedEventArgs> MessageReceived;

        /// <summary>
        /// Every dependency is required and a null one throws ArgumentNullException; the
        /// environment is read only for its NewLine.
        /// </summary>
        protected ProcessMessageBusBase(
            bool isBackground,
            IPathWrapper path,
            IFileLockManager lockManager,
            IGuidWrapper guid,
            IFileWrapper file,
            IEnvironmentWrapper environment,
            IJsonSerializerWrapper jsonSerializer,
            IStringWrapper s,
            IPSALogger log,
            IWrapperFactory wrapperFactory,
            IQueueHelper queueHelper)
        {
            _lockManager = lockManager ?? throw new ArgumentNullException(nameof(lockManager));
            _guid = guid ?? throw new ArgumentNullException(nameof(guid));
            _file = file ?? throw new ArgumentNullException(nameof(file));
            _newLine = environment != null ? environment.NewLine : throw new ArgumentNullException(nameof(environment));
            _jsonSerializer = jsonSerializer ?? throw new ArgumentNullException(nameof(jsonSerializer));
            _string = s ?? throw new ArgumentNullException(nameof(s));
            _log = log ?? throw new ArgumentNullException(nameof(log));
            _wrapperFactory = wrapperFactory ?? throw new ArgumentNullException(nameof(wrapperFactory));
            _path = path ?? throw new ArgumentNullException(nameof(path));
            _queueHelper = queueHelper ?? throw new ArgumentNullException(nameof(queueHelper));

            // One side reads what the other writes: a background instance reads FgBgComm and
            // writes BgFgComm, and a foreground instance does the reverse.
            _incomingChannelName = isBackground ? "FgBgComm" : "BgFgComm";
            _outgoingChannelName = isBackground ? "BgFgComm" : "FgBgComm";
        }

        /// <summary>
        /// Example: on the background side, with queue path P and jobId 42, the incoming channel is
        /// P/FgBgComm_42 with lock P/FgBgComm_42.lock, and the outgoing channel is P/BgFgComm_42.
        /// Cleanup runs first to drop a watcher left from an earlier Init, then _isCleanedUp is
        /// reset so the next Cleanup is not skipped.
        /// </summary>
        public void Init(string queue, string jobId)
        {
            string queuePath = _queueHelper.GetPath(queue);
          
            _incomingChannelPath = _path.Combine(queuePath, $"{_incomingChannelName}_{jobId}");
            _incomingLockFileName = $"{_incomingChannelName}_{jobId}.lock";
            _incomingLockPath = _path.Combine(queuePath, _incomingLockFileName);
            _outgoingChannelPath = _path.Combine(queuePath, $"{_outgoingChannelName}_{jobId}");
            _outgoingLockPath = _path.Combine(queuePath, $"{_outgoingChannelName}_{jobId}.lock");


            Cleanup();
            _isCleanedUp = false;
            // Starting the watcher also drains any messages already waiting in the incoming file.
            StartWatching();
            _initialized = true;
        }

        /// <summary>
        /// Does nothing again until the next Init. An override that skips the base call leaves the
        /// watcher running.
        /// </summary>
        public virtual void Cleanup()
        {
            if (_isCleanedUp) return;
            _isCleanedUp = true;
            _initialized = false;
            StopWatching();
        }

        /// <summary>
        /// Watches only file-name changes in the incoming channel's directory. An empty directory
        /// name means no watcher is created. Errors are logged rather than thrown, so Init still
        /// completes without a watcher.
        /// </summary>
        protected void StartWatching()
        {
            if (_wrapperFactory == null) return;
            try
            {
                var incomingDir = _path.GetDirectoryName(_incomingChannelPath);
                if (_string.IsNullOrEmpty(incomingDir)) return;

                _incomingWatcher = _wrapperFactory.CreateFileSystemWatcher(incomingDir);
                _incomingWatcher.NotifyFilter = NotifyFilters.FileName;
                _incomingWatcher.Deleted += OnIncomingLockDeleted;
                _incomingWatcher.EnableRaisingEvents = true;
                // Picks up messages written before the watcher existed, since no deletion event
                // will be seen for them.
                ProcessAllIncomingMessages();
            }
            catch (Exception ex)
            {
                _log.E("Failed to start file watcher.", ex);
            }
        }

        /// <summary>
        /// The field is cleared only after Dispose succeeds; if any step throws, the error is
        /// logged and the reference is left in place.
        /// </summary>
        protected void StopWatching()
        {
            if (_incomingWatcher != null)
            {
                try
                {
                    _incomingWatcher.EnableRaisingEvents = false;
                    _incomingWatcher.Deleted -= OnIncomingLockDeleted;
                    _incomingWatcher.Dispose();
                    _incomingWatcher = null;
                }
                catch (Exception ex) { _log.E("Failed to stop file watcher.", ex); }
            }
        }

        /// <summary>
        /// Appends under the outgoing lock so that, when the peer takes the same lock, its
        /// read-and-rewrite of this file cannot interleave with the append.
        /// </summary>
        protected void WriteMessage(Message message)
        {
            _lockManager.WithLock(_outgoingLockPath, () =>
            {
                var jsonLine = _jsonSerializer.Serialize(message, JsonOptions) + _newLine;
                _file.AppendAllText(_outgoingChannelPath, jsonLine , _encoding);
            });
        }

        /// <summary>
        /// Consumes only the first incoming message of the given type and leaves every other line
        /// in the file, including ones that fail to parse. Returns null when the file is missing,
        /// is empty, or holds no match. Watcher events are off meanwhile, so no drain by
        /// OnIncomingLockDeleted runs during this read.
        /// </summary>
        protected Message ReadMessageByType(MessageType messageType)
        {
            
            if (_incomingWatcher != null)
            {
                _incomingWatcher.EnableRaisingEvents = false;
            }

            try
            {
                return _lockManager.WithLock(_incomingLockPath, () =>
                {
                    if (!_file.Exists(_incomingChannelPath)) return null;

                    var lines = _file.ReadAllLines(_incomingChannelPath, _encoding);
                    if (lines.Length == 0) return null;

                    // Find the first message of the requested type
                    for (int i = 0; i < lines.Length; i++)
                    {
                        var line = lines[i];
                        if (!_string.IsNullOrWhiteSpace(line) && TryDeserialize(line, out var message))
                        {
                            if (message.Type == messageType)
                            {
                                // Found it, remove it and return
                                var write = lines.Where((l, index) => index != i).ToArray();
                                var data = write.Length > 0 ? _string.Join(_newLine, write) + _newLine : string.Empty;

                                _file.WriteAllText(_incomingChannelPath, data, _encoding);
                                return message;
                            }
                        }
                    }
                    return null;
                });
            }
            finally
            {
                // Re-enabled in finally so an exception from the lock or file calls cannot leave
                // the watcher silent.
                if (_incomingWatcher != null)
                {
                    _incomingWatcher.EnableRaisingEvents = true;
                }
            }
        }

        /// <summary>
        /// Any serializer exception is swallowed. Blank lines and a null result both count as
        /// failure and leave message null.
        /// </summary>
        protected bool TryDeserialize(string line, out Message message)
        {
            message = null;
            if (_string.IsNullOrWhiteSpace(line)) return false;
            try
            {
                message = _jsonSerializer.Deserialize<Message>(line, JsonOptions);
                return message != null;
            }
            catch { return false; }
        }

        /// <summary>
        /// Each call draws a fresh id. A null payload becomes an empty string, while correlationId
        /// is passed through as given.
        /// </summary>
        protected Message CreateMessage(MessageType type, string payload , string correlationId)
        {
            return new Message
            {
                Id = this._guid.GetNewGuidString(),
                Type = type,
                CorrelationId = correlationId,
                Payload = payload ?? string.Empty,
            };
        }

        /// <summary>
        /// Events for other files in the directory are ignored. Errors are logged so they do not
        /// propagate out of the watcher's event.
        /// </summary>
        protected void OnIncomingLockDeleted(object sender, FileSystemEventArgs e)
        {
            if (e.Name != _incomingLockFileName) return;
            try
            {
                ProcessAllIncomingMessages();
            }
            catch (Exception ex)
            {
                _log.E("Error processing incoming messages after lock deletion.", ex);
            }
        }

        /// <summary>
        /// Reads every line under the incoming lock and removes each one that deserializes, then
        /// raises MessageReceived for those messages in file order. Blank and unparseable lines
        /// stay in the file.
        /// </summary>
        protected void ProcessAllIncomingMessages()
        {
            if (_incomingWatcher != null)
            {
                _incomingWatcher.EnableRaisingEvents = false;
            }

            try
            {
                _lockManager.WithLock(_incomingLockPath, () =>
                {
                    if (!_file.Exists(_incomingChannelPath)) return;

                    var lines = _file.ReadAllLines(_incomingChannelPath, _encoding);
                    var processedIndices = new HashSet<int>();
                    var readMessages = new List<MessageReceivedEventArgs>();

                    for (int i = 0; i < lines.Length; i++)
                    {
                        var line = lines[i];
                        if (_string.IsNullOrWhiteSpace(line)) continue;

                        if (TryDeserialize(line, out var message))
                        {
                            processedIndices.Add(i);

                            var args = new MessageReceivedEventArgs
                            {
                                Message = message
                            };
                            readMessages.Add(args);
                        }
                    }

                    // Remove processed messages from the file
                    if (processedIndices.Count > 0)
                    {
                        try
                        {
                            var remainingLines = lines.Where((line, index) => !processedIndices.Contains(index)).ToArray();
                            var data = remainingLines.Length > 0 ? _string.Join(_newLine, remainingLines) + _newLine : string.Empty;
                            _file.WriteAllText(_incomingChannelPath, data, _encoding);
                        }
                        catch (Exception removeEx)
                        {
                            _log.E("Error updating incoming channel file after processing messages.", removeEx);
                        }

                        // Raise events for all read messages
                        foreach (var args in readMessages)
                        {
                            try
                            {
                                MessageReceived?.Invoke(this, args);
                            }
                            catch (Exception evtEx)
                            {
                                _log.E("Error raising MessageReceived event.", evtEx);
                            }
                        }
                    }
                });
            }
            finally
            {
                if (_incomingWatcher != null)
                {
                    _incomingWatcher.EnableRaisingEvents = true;
                }
            }
        }

        /// <summary>
        /// Holds one outstanding request's state: whether it has finished, the response text, and a
        /// completion event wrapper.
        /// </summary>
        protected class PendingRequest
        {
            public bool IsCompleted { get; set; }
            public string Response { get; set; }
            public IManualResetEventSlimWrapper CompletionEvent { get; set; }
        }
    }
}
