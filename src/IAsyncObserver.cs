/*
 * Task-returning counterpart of IObserver whose three callbacks each take an optional cancellation
 * token that defaults to none.
 */
namespace EvteTo.UEM.Messaging
{
    using System;
    using System.Threading.Tasks;

    public interface IAsyncObserver<in T>
    {
        Task OnCompletedAsync(System.Threading.CancellationToken token = default);
        Task OnErrorAsync(Exception error, System.Threading.CancellationToken token = default);
        Task OnNextAsync(T value, System.Threading.CancellationToken token = default);
    }
}
