/*
 * Pins down, with xUnit, the messages and Data entries of the messaging exception types, using one
 * shared InvalidOperationException as the cause in every case.
 */
namespace EvteTo.UEM.Messaging.Tests
{
    using System;
    using Xunit;

    public class ExceptionTests
    {
        private readonly Exception inner = new InvalidOperationException("cause");

        [Fact]
        public void PublishExceptionNamesTheTypeAndKeepsTheCause()
        {
            var exception = new PublishException(typeof(ExceptionTests), this.inner);

            // The message embeds the full type name, namespace included, between single quotes.
            Assert.Equal("Error while publishing message of type 'EvteTo.UEM.Messaging.Tests.ExceptionTests'.", exception.Message);
            Assert.Same(this.inner, exception.InnerException);
            // The type is stored under the message_type key as the Type object itself, not as its
            // name.
            Assert.Equal(typeof(ExceptionTests), exception.Data["message_type"]);
        }

        [Fact]
        public void SubscribeExceptionKeepsTheFailedMessageInData()
        {
            var exception = new SubscribeException(typeof(ExceptionTests), "bad payload", this.inner);

            Assert.Equal("Error while receiving message of type 'EvteTo.UEM.Messaging.Tests.ExceptionTests'.", exception.Message);
            Assert.Same(this.inner, exception.InnerException);
            Assert.Equal(typeof(ExceptionTests), exception.Data["message_type"]);
            Assert.Equal("bad payload", exception.Data["message"]);

            byte[] key = { 1 }, value = { 2, 3 };
            // The longer constructor adds key bytes, value bytes and a failure reason to Data; the
            // arrays must be the same instances, not copies.
            var full = new SubscribeException(typeof(ExceptionTests), "bad payload", key, value, "invalid json", this.inner);

            Assert.Equal(exception.Message, full.Message);
            Assert.Equal(typeof(ExceptionTests), full.Data["message_type"]);
            Assert.Equal("bad payload", full.Data["message"]);
            Assert.Same(key, full.Data["message_key"]);
            Assert.Same(value, full.Data["message_value"]);
            Assert.Equal("invalid json", full.Data["failure_reason"]);
        }

        [Fact]
        public void JsonSerializerExceptionPrefixesTheMessageAndKeepsTheCause()
        {
            var exception = new JsonSerializerException("unexpected token", this.inner);

            // The given text follows a fixed prefix ending in a space, a colon and a space.
            Assert.Equal("Error while deserializing message : unexpected token", exception.Message);
            Assert.Same(this.inner, exception.InnerException);
        }
    }
}
