/*
 * Reports a receive failure for a message type, attaching the given message and optionally the raw
 * key bytes, value bytes and a reason through Data.
 */
namespace EvteTo.UEM.Messaging
{
    using System;

    [Serializable]
    public sealed class SubscribeException : Exception
    {
        /// <summary>
        /// Chains to the shorter constructor first, so the type and message entries are stored
        /// before the key, value and reason entries.
        /// </summary>
        public SubscribeException(Type messageType, string message, byte[] messageKey, byte[] messageValue, string reason, Exception inner) :
            this(messageType, message, inner)
        {
            this.Data["message_key"] = messageKey;
            this.Data["message_value"] = messageValue;
            this.Data["failure_reason"] = reason;
        }

        /// <summary>
        /// The message argument goes only into Data under "message"; the exception text names just
        /// the type's full name.
        /// </summary>
        public SubscribeException(Type messageType, string message, Exception inner) :
            base($"Error while receiving message of type '{messageType.FullName}'.", inner)
        {
            this.Data["message_type"] = messageType;
            this.Data["message"] = message;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private SubscribeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
