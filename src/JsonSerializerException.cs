/*
 * Reports deserialization failures and keeps the underlying error as InnerException.
 */
namespace EvteTo.UEM.Messaging
{
    using System;
    
    [Serializable]
    public sealed class JsonSerializerException : Exception
    {
        /// <summary>
        /// Prefixes the given text, so "bad token" becomes "Error while deserializing message : bad
        /// token".
        /// </summary>
        public JsonSerializerException(string message, Exception inner) :
            base($"Error while deserializing message : {message}", inner)
        {
        }

        /// <summary>
        /// Serialization constructor that restores the exception from SerializationInfo.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private JsonSerializerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
