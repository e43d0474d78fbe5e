/*
 * Asynchronous subscription that delivers items grouped into read-only lists; interval and limit
 * default to null.
 */
namespace EvteTo.UEM.Messaging
{
    using System;
    using System.Collections.Generic;

    public interface IAsyncBulkObservable<out T>
    {
        IDisposable Subscribe(IAsyncObserver<IReadOnlyList<T>> observer, TimeSpan? interval = null, int? limit = null);
    }
}
