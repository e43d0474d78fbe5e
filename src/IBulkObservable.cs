/*
 * Synchronous counterpart of the bulk subscription that hands read-only lists to a standard
 * IObserver; interval and limit default to null.
 */
namespace EvteTo.UEM.Messaging
{
    using System;
    using System.Collections.Generic;

    public interface IBulkObservable<out T>
    {
        IDisposable Subscribe(IObserver<IReadOnlyList<T>> observer, TimeSpan? interval = null, int? limit = null);
    }
}
