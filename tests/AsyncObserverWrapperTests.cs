/*
 * Checks with xUnit how AsyncObserverWrapper bridges synchronous IObserver calls to an
 * IAsyncObserver. A recording inner observer captures each call's label and token, and each test
 * drives the wrapper and then inspects that record. The tests cover delivery order and token
 * forwarding, which exceptions reach the caller, the effect of an already cancelled token, and how
 * the inner observer's type is reported.
 */
namespace EvteTo.UEM.Messaging.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Xunit;

    public class AsyncObserverWrapperTests
    {
        /// <summary>
        /// Records every call it receives, and throws the given exception from each when one is set.
        /// </summary>
        private sealed class RecordingObserver : IAsyncObserver<int>
        {
            public readonly List<string> Calls = new List<string>();
            public readonly List<CancellationToken> Tokens = new List<CancellationToken>();
            public Exception Throw;

            public Task OnCompletedAsync(CancellationToken token = default) => this.Record("completed", token);

            public Task OnErrorAsync(Exception error, CancellationToken token = default) => this.Record("error " + error.Message, token);

            public Task OnNextAsync(int value, CancellationToken token = default) => this.Record("next " + value, token);

            /// <summary>
            /// Records before throwing, so failing calls still appear in Calls; the exception is
            /// thrown synchronously from the handler rather than returned as a faulted task.
            /// </summary>
            private Task Record(string call, CancellationToken token)
            {
                this.Calls.Add(call);
                this.Tokens.Add(token);
                if (this.Throw != null) throw this.Throw;
                return Task.CompletedTask;
            }
        }

        [Fact]
        public void DeliversEveryNotificationInOrderWithTheWrappersToken()
        {
            var cts = new CancellationTokenSource();
            var inner = new RecordingObserver();
            IObserver<int> observer = new AsyncObserverWrapper<int>(inner, cts.Token);

            observer.OnNext(1);
            observer.OnNext(2);
            observer.OnNext(3);
            observer.OnError(new InvalidOperationException("boom"));
            observer.OnCompleted();

            Assert.Equal(new[] { "next 1", "next 2", "next 3", "error boom", "completed" }, inner.Calls);
            // Every recorded call, the error and completion included, must have received the token
            // given to the wrapper's constructor.
            Assert.All(inner.Tokens, token => Assert.Equal(cts.Token, token));
        }

        [Fact]
        public void HandlerExceptionsReachTheCallerButCancellationIsSwallowed()
        {
            var thrown = new InvalidOperationException("handler failed");
            var inner = new RecordingObserver { Throw = thrown };
            IObserver<int> observer = new AsyncObserverWrapper<int>(inner, CancellationToken.None);

            Assert.Same(thrown, Assert.Throws<InvalidOperationException>(() => observer.OnNext(1)));
            Assert.Same(thrown, Assert.Throws<InvalidOperationException>(() => observer.OnError(new Exception("e"))));
            Assert.Same(thrown, Assert.Throws<InvalidOperationException>(() => observer.OnCompleted()));

            // With an OperationCanceledException set, the three calls below must return normally;
            // the count of 6 shows they still reached the inner observer after the three failing
            // ones.
            inner.Throw = new OperationCanceledException();
            observer.OnNext(2);
            observer.OnError(new Exception("e"));
            observer.OnCompleted();
            Assert.Equal(6, inner.Calls.Count);
        }

        [Fact]
        public void CancelledTokenKeepsEveryNotificationFromTheInnerObserver()
        {
            var cts = new CancellationTokenSource();
            cts.Cancel();
            var inner = new RecordingObserver();
            IObserver<int> observer = new AsyncObserverWrapper<int>(inner, cts.Token);

            observer.OnNext(1);
            observer.OnError(new Exception("e"));
            observer.OnCompleted();

            // The token was cancelled before the wrapper was built, and the test expects no call
            // at all to reach the inner observer.
            Assert.Empty(inner.Calls);
        }

        [Fact]
        public void GetInnerObserverTypeReturnsTheInnerRuntimeType()
        {
            var wrapper = new AsyncObserverWrapper<int>(new RecordingObserver(), CancellationToken.None);

            // The reported type is the runtime class of the inner observer, not the IAsyncObserver
            // interface.
            Assert.Equal(typeof(RecordingObserver), wrapper.GetInnerObserverType());
        }
    }
}
