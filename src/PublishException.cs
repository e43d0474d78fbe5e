/*
 * Reports a publish failure by naming the message type's full name in the text and keeping the
 * cause as InnerException.
 */
namespace EvteTo.UEM.Messaging
{
    using System;

    [Serializable]
    public sealed class PublishException : Exception
    {
        public PublishException(Type messageType, Exception inner) :
            base($"Error while publishing message of type '{messageType.FullName}'.", inner)
        {
            // The Type object itself is also stored in Data under "message_type", so it can be
            // read without parsing the text.
            this.Data["message_type"] = messageType;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private PublishException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
