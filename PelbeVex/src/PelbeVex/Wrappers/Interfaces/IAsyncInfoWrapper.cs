/*
 * Turns cancellable Task factories into WinRT async operations, with one overload that has a
 * progress reporter and one that does not; the factory receives the token and the progress object.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;

namespace PelbeVex.Wrappers.Interfaces;

public interface IAsyncInfoWrapper
{
    IAsyncOperationWithProgress<TResult, TProgress> Run<TResult, TProgress>(Func<CancellationToken, IProgress<TProgress>, Task<TResult>> taskProvider);
    IAsyncOperation<TResult> Run<TResult>(Func<CancellationToken, Task<TResult>> taskProvider);
}
