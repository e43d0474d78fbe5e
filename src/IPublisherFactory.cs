/*
 * Creates publishers; contravariance lets a base-type factory serve derived message types.
 */
namespace EvteTo.UEM.Messaging
{
    public interface IPublisherFactory<in TMessage> where TMessage : IMessage
    {
        IPublisher<TMessage> GetPublisher();
    }
}
