// Stand-in for Xamarin.Essentials.MainThread (the served package only throws off a device): off a
// device there is no UI thread, so the thread holding Gate counts as the main thread: the host
// holds it while it runs the app's lifecycle and the user's input, and work from another thread
// waits for it, as a post to the main looper waits for the message in hand. While it runs, the main
// looper's context is current, so the app's awaits come back to the main thread, one at a time.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        internal static readonly object Gate = new object();

        static readonly LooperContext looper = new LooperContext();

        public static bool IsMainThread => true;

        public static void BeginInvokeOnMainThread(Action action) => Invoke(action);

        /// <summary>
        /// On the main thread the work runs at once; from another thread it is posted to the main looper.
        /// </summary>
        internal static void Invoke(Action action)
        {
            if (Monitor.IsEntered(Gate))
                action();
            else
                looper.Post(_ => action(), null);
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            try
            {
                return Task.FromResult(Run(func));
            }
            catch (Exception e)
            {
                return Task.FromException<T>(e);
            }
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            return funcTask();
        }

        /// <summary>
        /// Runs the work as the main thread: holding Gate, with the main looper's context current.
        /// </summary>
        internal static T Run<T>(Func<T> work)
        {
            using (Enter())
                return work();
        }

        /// <summary>
        /// The calling thread is the main thread until the scope is disposed.
        /// </summary>
        internal static IDisposable Enter() => new Turn();

        static DateTime lastTap;

        /// <summary>
        /// A tap from outside the app (the user's): it comes on the main thread, at a person's pace,
        /// no sooner than 350 ms after the last one ended. A tap the app itself makes runs at once.
        /// </summary>
        internal static IDisposable Tap()
        {
            if (Monitor.IsEntered(Gate))
                return Enter();
            var wait = lastTap.AddMilliseconds(350) - DateTime.UtcNow;
            if (wait > TimeSpan.Zero)
                Thread.Sleep(wait);
            return new Turn(() => lastTap = DateTime.UtcNow);
        }

        internal static void Run(Action work) => Run(() =>
        {
            work();
            return 0;
        });

        sealed class Turn : IDisposable
        {
            readonly SynchronizationContext previous;
            readonly Action ended;

            public Turn(Action ended = null)
            {
                this.ended = ended;
                Monitor.Enter(Gate);
                previous = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(looper);
            }

            public void Dispose()
            {
                SynchronizationContext.SetSynchronizationContext(previous);
                ended?.Invoke();
                Monitor.Exit(Gate);
            }
        }

        /// <summary>
        /// The main looper's queue: posted work runs in order, each piece as the main thread.
        /// </summary>
        sealed class LooperContext : SynchronizationContext
        {
            readonly ConcurrentQueue<(SendOrPostCallback, object)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
            int draining;

            public override void Post(SendOrPostCallback d, object state)
            {
                queue.Enqueue((d, state));
                if (Interlocked.Exchange(ref draining, 1) == 0)
                    ThreadPool.UnsafeQueueUserWorkItem(_ => Drain(), null);
            }

            public override void Send(SendOrPostCallback d, object state) => Run(() => d(state));

            public override SynchronizationContext CreateCopy() => this;

            void Drain()
            {
                while (true)
                {
                    while (queue.TryDequeue(out var item))
                        Run(() => item.Item1(item.Item2));
                    Volatile.Write(ref draining, 0);
                    if (queue.IsEmpty || Interlocked.Exchange(ref draining, 1) != 0)
                        return;
                }
            }
        }
    }
}
