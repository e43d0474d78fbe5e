/*
 * Runs a given action on the first Dispose only, including when several threads dispose at once.
 */
namespace EvteTo.UEM.Messaging
{
    using System;
    using System.Threading;

    public sealed class OnceDisposable : IDisposable
    {
        private readonly Action disposeAction;
        private int disposed;

        public OnceDisposable(Action disposeAction)
        {
            this.disposeAction = disposeAction ?? throw new ArgumentNullException(nameof(disposeAction));
        }

        public void Dispose()
        {
            // The atomic swap to 1 returns the prior value, so only the first caller sees 0, and
            // an action that throws is never retried.
            if (Interlocked.Exchange(ref this.disposed, 1) == 0)
            {
                this.disposeAction();
            }
        }
    }
}
