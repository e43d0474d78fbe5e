/*
 * Tests that OnceDisposable runs its action exactly once under concurrent disposal and rejects a
 * null action.
 */
namespace EvteTo.UEM.Messaging.Tests
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Xunit;

    public class OnceDisposableTests
    {
        [Fact]
        public async Task RunsTheActionOnTheFirstDisposeOnlyEvenWhenThreadsRace()
        {
            int runs = 0;
            // Interlocked keeps the count exact even if the action ran on several threads at once,
            // so any extra run is caught.
            var once = new OnceDisposable(() => Interlocked.Increment(ref runs));
            // The barrier holds all eight long-running tasks until each arrives, so their Dispose
            // calls start together and race.
            using (var start = new Barrier(8))
            {
                var tasks = Enumerable.Range(0, 8)
                    .Select(_ => Task.Factory.StartNew(() => { start.SignalAndWait(); once.Dispose(); }, TaskCreationOptions.LongRunning))
                    .ToArray();
                await Task.WhenAll(tasks);
            }

            Assert.Equal(1, runs);
        }

        [Fact]
        public void NullActionThrows()
        {
            Assert.Throws<ArgumentNullException>(() => new OnceDisposable(null));
        }
    }
}
