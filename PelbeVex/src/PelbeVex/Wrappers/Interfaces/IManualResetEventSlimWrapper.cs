/*
 * Disposable manual-reset event: Set releases waiters and stays signalled until Reset. Wait
 * blocks, with an optional timeout or cancellation token, and the timed overloads return false
 * when the time runs out.
 */
using System;
using System.Threading;

namespace PelbeVex.Wrappers.Interfaces;

public interface IManualResetEventSlimWrapper : IDisposable
{
    bool IsSet { get; }

    void Set();
    void Reset();
    void Wait();
    bool Wait(int millisecondsTimeout);
    void Wait(CancellationToken cancellationToken);
    bool Wait(int millisecondsTimeout, CancellationToken cancellationToken);
    bool Wait(TimeSpan timeout);
    bool Wait(TimeSpan timeout, CancellationToken cancellationToken);
}
