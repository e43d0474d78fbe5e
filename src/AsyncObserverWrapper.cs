namespace EvteTo.UEM.Messaging
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Adapts an IAsyncObserver to a synchronous IObserver by blocking on each async call; a
    /// cancelled token turns every notification into a no-op.
    /// </summary>
    public sealed class AsyncObserverWrapper<T> : IObserver<T>
    {
        private readonly IAsyncObserver<T> inner;
        private readonly System.Threading.CancellationToken token;

        public AsyncObserverWrapper(IAsyncObserver<T> inner, System.Threading.CancellationToken token)
        {
            this.inner = inner;
            this.token = token;
        }


        void IObserver<T>.OnCompleted()
        {
            // Once cancellation is requested the completion signal is dropped without reaching the
            // inner observer.
            if (this.token.IsCancellationRequested) return;

            // Execute outside any possible SynchronizationContext.
            // Note: swallow cancellation, everything else propagates to the caller.
            try
            {
                // Blocking here holds the pushing thread until the async handler finishes, so
                // messages are delivered in order, one at a time.
                Task.Run(() => this.inner.OnCompletedAsync(this.token), this.token).GetAwaiter().GetResult();
            }
            catch (OperationCanceledException) { /* ignored */ }

        }

        void IObserver<T>.OnError(Exception error)
        {
            if (this.token.IsCancellationRequested) return;

            // Execute outside any possible SynchronizationContext.
            // Note: swallow cancellation, everything else propagates to the caller.
            try
            {
                // The error passes to the inner observer as is; only OperationCanceledException is
                // swallowed, anything thrown by the handler reaches the caller.
                Task.Run(() => this.inner.OnErrorAsync(error, this.token), this.token).GetAwaiter().GetResult();
            }
            catch (OperationCanceledException) { /* ignored */ }
        }

        void IObserver<T>.OnNext(T value)
        {
            if (this.token.IsCancellationRequested) return;

            // Execute outside any possible SynchronizationContext.
            // Note: swallow cancellation, everything else propagates to the caller.
            try
            {
                // Passing the token to Task.Run lets a cancellation that arrives before the task
                // starts skip the handler entirely.
                Task.Run(() => this.inner.OnNextAsync(value, this.token), this.token).GetAwaiter().GetResult();
            }
            catch (OperationCanceledException) { /* ignored */ }
        }

        /// <summary>
        /// Reports the wrapped observer's runtime type, which callers can use in place of the
        /// wrapper's own type.
        /// </summary>
        public Type GetInnerObserverType()
        {
            return this.inner.GetType();
        }
    }
}
