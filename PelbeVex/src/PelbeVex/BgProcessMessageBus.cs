/*
 * Runs the background side of a file-based message channel with a foreground process:
 * notifications go out one way, while requests block until a matching response arrives. Each
 * request is registered in _pendingRequests under its message id before being written, and
 * OnMessageReceived, subscribed in the constructor, wakes the sender whose id matches a response's
 * correlation id. Init must run before any send, and Cleanup stops the foreground side, releases
 * waiters and deletes the channel files.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

using RalbeTia;

using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex
{
	public class BgProcessMessageBus : ProcessMessageBusBase, IBgProcessMessageBus
	{
		/// <summary>
		/// Keyed by request message id; an entry lives from just before the write until
		/// SendRequest's finally block or Cleanup removes it.
		/// </summary>
		private readonly ConcurrentDictionary<string, PendingRequest> _pendingRequests = new();

		public BgProcessMessageBus(IPathWrapper path, IFileLockManager lockManager, IGuidWrapper guid, IFileWrapper file, IEnvironmentWrapper environment, IJsonSerializerWrapper jsonSerializer, IStringWrapper s, IPSALogger log, IWrapperFactory wrapperFactory, IQueueHelper queueHelper)
													: base(isBackground: true, path, lockManager, guid, file, environment, jsonSerializer, s, log, wrapperFactory, queueHelper)
		{
			this.MessageReceived += this.OnMessageReceived;
		}

		/// <summary>
		/// Rejects a null or disabled launcher before any setup, then starts the UI without
		/// awaiting it, so Init returns while the UI is still launching.
		/// </summary>
		public void Init(IPrintWorkflowUILauncherWrapper uiLauncher, string queue, string jobId)
		{
			if (uiLauncher == null)
			{
				throw new ArgumentNullException(nameof(uiLauncher), "UI Launcher cannot be null in background mode.");
			}

			if (!uiLauncher.IsUILaunchEnabled())
			{
				throw new InvalidOperationException("UI Launcher is not enabled to launch the UI.");
			}

			this.Init(queue, jobId);
			_ = uiLauncher.LaunchAndCompleteUIAsync();
		}


		public override void Cleanup()
		{
			if (_initialized)
			{
				try
				{
					// Bounded to 5000 ms so an absent foreground process cannot stall cleanup;
					// null covers both a timeout and a failed send.
					string? response = this.SendRequest("StopFgProcessMessageBus", default, 5000);
					if (response is null)
					{
						_log.E("Foreground process did not respond to stop notification within the timeout period.");
					}
				}
				catch (Exception ex)
				{
					_log.E("Failed to send stop notification to foreground process during cleanup.", ex);
				}
			}

			// Waking every waiter lets blocked SendRequest calls return; with IsCompleted still
			// false they return null.
			foreach (PendingRequest pendingRequest in _pendingRequests.Values)
			{
				try
				{
					pendingRequest.CompletionEvent?.Set();
				}
				catch (Exception ex)
				{
					_log.E("Failed to signal pending request during cleanup.", ex);
				}
			}

			base.Cleanup();

			// TryRemove ensures only one of this loop and SendRequest's finally disposes a given
			// event.
			foreach (KeyValuePair<string, PendingRequest> kvp in _pendingRequests)
			{
				if (_pendingRequests.TryRemove(kvp.Key, out PendingRequest? request))
				{
					request.CompletionEvent?.Dispose();
				}
			}
			_pendingRequests.Clear();

			TryDeleteFile(_outgoingLockPath);
			TryDeleteFile(_outgoingChannelPath);
			TryDeleteFile(_incomingLockPath);
			TryDeleteFile(_incomingChannelPath);
		}

		public void SendNotification(string payload, CancellationToken cancellationToken = default)
		{
			this.SendNotification(payload, MessageType.Notification, cancellationToken);
		}

		public void SendWindowNotification(string payload, CancellationToken cancellationToken = default)
		{
			this.SendNotification(payload, MessageType.WindowNotification, cancellationToken);
		}

		public string? SendWindowRequest(string payload, CancellationToken cancellationToken = default, int timeoutMs = 0)
		{
			return this.SendRequest(payload, MessageType.WindowRequest, cancellationToken, timeoutMs);
		}

		public string? SendRequest(string payload, CancellationToken cancellationToken = default, int timeoutMs = 0)
		{
			return this.SendRequest(payload, MessageType.Request, cancellationToken, timeoutMs);
		}


		/// <summary>
		/// After validation the message is written and nothing waits for a reply.
		/// </summary>
		private void SendNotification(string payload, MessageType messageType, CancellationToken cancellationToken = default)
		{
			if (_string.IsNullOrWhiteSpace(payload))
			{
				throw new ArgumentException("Payload cannot be null or whitespace.", nameof(payload));
			}

			if (messageType != MessageType.Notification && messageType != MessageType.WindowNotification)
			{
				throw new InvalidOperationException("Invalid message type.");
			}

			if (!_initialized)
			{
				throw new InvalidOperationException("Message bus must be initialized before sending notifications.");
			}
			cancellationToken.ThrowIfCancellationRequested();

			Message message = CreateMessage(messageType, payload, string.Empty);
			WriteMessage(message);
		}

		/// <summary>
		/// Example: with timeoutMs 5000 and no reply, Wait returns false, IsCompleted stays false
		/// and null is returned; zero or less waits until a response, Cleanup or cancellation.
		/// </summary>
		private string? SendRequest(string payload, MessageType messageType, CancellationToken cancellationToken = default, int timeoutMs = 0)
		{
			if (_string.IsNullOrWhiteSpace(payload))
			{
				throw new ArgumentException("Payload cannot be null or whitespace.", nameof(payload));
			}

			if (messageType != MessageType.WindowRequest && messageType != MessageType.Request)
			{
				throw new InvalidOperationException("Invalid message type.");
			}

			if (!_initialized)
			{
				throw new InvalidOperationException("Message bus must be initialized before sending notifications.");
			}
			// Cancellation seen here throws to the caller; once the request is registered,
			// cancellation is caught below and becomes a null result.
			cancellationToken.ThrowIfCancellationRequested();

			var message = CreateMessage(messageType, payload, string.Empty);

			var pendingRequest = new PendingRequest
			{
				CompletionEvent = _wrapperFactory.CreateManualResetEventSlim(false)
			};

			// Registering before the write means an immediate response still finds its entry; a
			// duplicate id throws.
			if (!_pendingRequests.TryAdd(message.Id, pendingRequest))
			{
				throw new InvalidOperationException("Failed to register pending request");
			}

			try
			{
				cancellationToken.ThrowIfCancellationRequested();

				WriteMessage(message);

				if (timeoutMs > 0)
				{
					_ = pendingRequest.CompletionEvent.Wait(timeoutMs, cancellationToken);
				}
				else
				{
					pendingRequest.CompletionEvent.Wait(cancellationToken);
				}

				return pendingRequest.IsCompleted ? pendingRequest.Response : null;
			}
			catch (Exception ex)
			{
				_log.E("Error occurred while sending request.", ex);
				return null;
			}
			finally
			{
				if (_pendingRequests.TryRemove(message.Id, out PendingRequest? request))
				{
					request.CompletionEvent?.Dispose();
				}
			}
		}

		private void OnMessageReceived(object? sender, MessageReceivedEventArgs e)
		{
			if (_string.IsNullOrEmpty(e.Message.Payload))
			{
				return;
			}

			// Only responses naming a live pending request are taken; late or unmatched responses
			// and empty payloads are dropped.
			if (e.Message.Type == MessageType.Response
			&& !_string.IsNullOrEmpty(e.Message.CorrelationId)
			&& _pendingRequests.TryGetValue(e.Message.CorrelationId, out PendingRequest? pendingRequest))
			{
				// Both fields are assigned before Set, so the woken sender sees them when it
				// checks IsCompleted.
				pendingRequest.Response = e.Message.Payload;
				pendingRequest.IsCompleted = true;
				pendingRequest.CompletionEvent?.Set();
			}
		}

		/// <summary>
		/// Logs and swallows errors so Cleanup goes on to the remaining paths.
		/// </summary>
		private void TryDeleteFile(string path)
		{
			try
			{
				if (_file.Exists(path))
				{
					_file.Delete(path);
				}
			}
			catch (Exception ex)
			{
				_log.E("Failed to delete file " + path, ex);
			}
		}
	}
}
