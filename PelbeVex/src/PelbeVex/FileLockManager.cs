using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex;

/// <summary>
/// Manages exclusive file locking for queue operations using OS-level file locks.
/// </summary>
public class FileLockManager(
    IFileWrapper fileWrapper,
    ITaskWrapper threadWrapper) : IFileLockManager
{
    /// <summary>
    /// 50 tries with 20 ms between them gives about one second of waiting before a
    /// TimeoutException.
    /// </summary>
    private const int MaxLockRetries = 50;
    private const int LockRetryDelayMs = 20;
    private readonly IFileWrapper _fileWrapper = fileWrapper ?? throw new ArgumentNullException(nameof(fileWrapper));
    private readonly ITaskWrapper _taskWrapper = threadWrapper ?? throw new ArgumentNullException(nameof(threadWrapper));

    /// <summary>
    /// Executes an action while holding an exclusive lock on the specified file.
    /// </summary>
    /// <param name="lockPath">The path to the lock file.</param> 
    /// <param name="action">The action to execute while holding the lock.</param>
    public void WithLock(string lockPath, Action action)
    {
        // Disposing the stream releases the OS lock and, through DeleteOnClose, removes the lock
        // file, even when the action throws.
        using var fileLock = AcquireLock(lockPath);
        action();
    }

    /// <summary>
    /// Executes a function while holding an exclusive lock on the specified file.
    /// </summary>
    /// <typeparam name="T">The return type of the function.</typeparam>
    /// <param name="lockPath">The path to the lock file.</param>
    /// <param name="func">The function to execute while holding the lock.</param>
    /// <returns>The result of the function.</returns>
    public T WithLock<T>(string lockPath, Func<T> func)
    {
        using var fileLock = AcquireLock(lockPath);
        return func();
    }

    /// <summary>
    /// Acquires an exclusive lock using OS-level file locking.
    /// </summary>
    /// <param name="lockPath">The path to the lock file.</param>
    /// <returns>A disposable lock handle.</returns>
    private IFileStreamWrapper AcquireLock(string lockPath)
    {
        for (var attemptNumber = 0; attemptNumber < MaxLockRetries; attemptNumber++)
        {
            try
            {
                // Open the lock file with exclusive access to acquire OS-level lock
                return _fileWrapper.Open(lockPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, 0, FileOptions.DeleteOnClose);
            }
            catch (IOException)
            {
                // File is locked by another process, wait and retry
                _taskWrapper.Delay(LockRetryDelayMs).Wait();
                continue;
            }
        }

        // Only IOException is retried; other failures, such as access denied, propagate from the
        // first attempt.
        throw new TimeoutException($"Failed to acquire lock on {lockPath} after {MaxLockRetries} retries");
    }
}
