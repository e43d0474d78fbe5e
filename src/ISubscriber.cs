/*
 * One disposable subscriber that combines plain, async and bulk subscription with an Id and an
 * explicit Commit, offered as blocking and Task-returning calls.
 */
namespace EvteTo.UEM.Messaging
{
    using System;
    using System.Threading.Tasks;

    public interface ISubscriber<out TMessage> : IObservable<TMessage>, IBulkObservable<TMessage>, IAsyncObservable<TMessage>, IAsyncBulkObservable<TMessage>, IDisposable where TMessage : IMessage
    {
        string Id { get; }

        void Commit();
        Task CommitAsync(System.Threading.CancellationToken token = default);
    }
}
