/*
 * Reads standard input line by line, wraps each line with one shared tenant identifier in a
 * TextMessage, and pushes it through the synchronous IObserver face of an AsyncObserverWrapper to
 * a ConsoleObserver that echoes the text. After end of input it signals completion, and leaving
 * the using block disposes the OnceDisposable, which prints a closing line.
 */
namespace EvteTo.UEM.Messaging.Example
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// A message carrying one line of text.
    /// </summary>
    public sealed class TextMessage : IMessage
    {
        public TextMessage(Guid tenantUuid, string text)
        {
            this.TenantUuid = tenantUuid;
            this.Text = text;
        }

        /// <summary>
        /// Each instance gets its own new correlation and message identifiers, and a UTC timestamp
        /// fixed when it is constructed.
        /// </summary>
        public Guid CorrelationId { get; } = Guid.NewGuid();

        public Guid Id { get; } = Guid.NewGuid();

        public Guid TenantUuid { get; }

        public DateTimeOffset Timestamp { get; } = DateTimeOffset.UtcNow;

        public string Text { get; }
    }

    /// <summary>
    /// Writes each message's text to standard output.
    /// </summary>
    public sealed class ConsoleObserver : IAsyncObserver<TextMessage>
    {
        public Task OnCompletedAsync(CancellationToken token = default)
        {
            Console.WriteLine("completed");
            return Task.CompletedTask;
        }

        public Task OnErrorAsync(Exception error, CancellationToken token = default)
        {
            // Only the exception's Message is written, to standard error, so its stack trace and
            // inner exceptions are not shown.
            Console.Error.WriteLine($"error: {error.Message}");
            return Task.CompletedTask;
        }

        public Task OnNextAsync(TextMessage value, CancellationToken token = default)
        {
            Console.WriteLine(value.Text);
            return Task.CompletedTask;
        }
    }

    public static class Program
    {
        /// <summary>
        /// Delivers each line of standard input as a message, then completes and ends the
        /// subscription.
        /// </summary>
        public static void Main()
        {
            var tenantUuid = Guid.NewGuid();
            IObserver<TextMessage> observer = new AsyncObserverWrapper<TextMessage>(new ConsoleObserver(), CancellationToken.None);
            using (var subscription = new OnceDisposable(() => Console.WriteLine("subscription ended")))
            {
                string line;
                // Console.ReadLine returns null at end of input, which ends the loop; an empty
                // line is still delivered as a message.
                while ((line = Console.ReadLine()) != null)
                {
                    observer.OnNext(new TextMessage(tenantUuid, line));
                }

                observer.OnCompleted();
            }
        }
    }
}
