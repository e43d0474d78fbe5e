/*
 * Creates subscribers; covariance lets a derived-message factory serve as a base-message one.
 */
namespace EvteTo.UEM.Messaging
{
    public interface ISubscriberFactory<out TMessage> where TMessage : IMessage
    {
        ISubscriber<TMessage> GetSubscriber();
    }
}
