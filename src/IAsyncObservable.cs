/*
 * Contract for subscribing an async observer; Subscribe returns an IDisposable handle.
 */
namespace EvteTo.UEM.Messaging
{
    using System;

    public interface IAsyncObservable<out T>
    {
        IDisposable Subscribe(IAsyncObserver<T> observer);
    }
}
