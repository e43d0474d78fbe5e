/*
 * Publishing contract offering single and bulk sends, each in blocking and Task-returning forms;
 * publishers are disposable, and contravariance lets a publisher of a base message type accept
 * derived messages.
 */
namespace EvteTo.UEM.Messaging
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IPublisher<in TMessage> : IDisposable where TMessage : IMessage
    {
        void Publish(TMessage message);
        Task PublishAsync(TMessage message, System.Threading.CancellationToken token = default);

        void PublishBulk(IReadOnlyList<TMessage> messageList);
        Task PublishBulkAsync(IReadOnlyList<TMessage> messageList, System.Threading.CancellationToken token = default);
    }
}
