/*
 * Puts one ManualResetEventSlim behind IManualResetEventSlimWrapper, forwarding Set, Reset, IsSet
 * and every Wait overload to it so signalling code can work through the interface.
 */
using System;
using System.Threading;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class ManualResetEventSlimWrapper(bool initialState) : IManualResetEventSlimWrapper
    {
        /// <summary>
        /// Created once from the primary-constructor argument. With true the event starts signaled,
        /// so a first Wait returns at once.
        /// </summary>
        private readonly ManualResetEventSlim _event = new(initialState);

        public bool IsSet => _event.IsSet;
        public void Set() => _event.Set();

        public void Reset() => _event.Reset();

        public void Wait() => _event.Wait();

        /// <summary>
        /// Returns false if the timeout passes first. A value of -1 (Timeout.Infinite) waits
        /// without limit.
        /// </summary>
        public bool Wait(int millisecondsTimeout) => _event.Wait(millisecondsTimeout);

        /// <summary>
        /// Throws OperationCanceledException if the token is canceled before the event is set.
        /// </summary>
        public void Wait(CancellationToken cancellationToken) => _event.Wait(cancellationToken);

        public bool Wait(int millisecondsTimeout, CancellationToken cancellationToken) =>
            _event.Wait(millisecondsTimeout, cancellationToken);

        public bool Wait(TimeSpan timeout) => _event.Wait(timeout);

        public bool Wait(TimeSpan timeout, CancellationToken cancellationToken) =>
            _event.Wait(timeout, cancellationToken);

        public void Dispose() => _event?.Dispose();
    }
}
