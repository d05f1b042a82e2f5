/*
 * Turns an observable of triggers into runs of an async task. Triggers that arrive while a run is
 * in progress are handled in one of three ways: queued (PerformTask), dropped
 * (PerformDebouncingTask) or reduced to the newest (PerformSamplingTask). Each overload that takes
 * no item ignores the item and forwards to the overload that does.
 */
using System;
using System.Diagnostics;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Helpers;

namespace Lanmerio.Common.Extensions
{
    /// <summary>
    /// Runs a task for the items of an observable, started on the main thread unless another
    /// scheduler (or null: the thread the item arrives on) is given. A failing task is written to
    /// the debug log and the pipeline stays alive. The result emits once per finished task.
    /// </summary>
    public static class RxTaskExtensions
    {
        /// <summary>
        /// Runs the tasks one after another, in item order.
        /// </summary>
        public static IObservable<Unit> PerformTask<T>(this IObservable<T> source, Func<T, Task> task)
        {
            // Each item becomes a cold FromAsync that Concat subscribes to only after the previous
            // one completes, so runs never overlap. Items A, B and C arriving together run as A,
            // then B, then C. RunSafe keeps a failed run from erroring the inner observable, so
            // Concat moves on to the next item.
            return source
                .ObserveOn(MainThread.Scheduler)
                .Select(item => Observable.FromAsync(() => RunSafe(task, item)))
                .Concat();
        }

        public static IObservable<Unit> PerformTask<T>(this IObservable<T> source, Func<Task> task)
        {
            return source.PerformTask(_ => task());
        }

        /// <summary>
        /// Items that arrive while a task runs are dropped.
        /// </summary>
        public static IObservable<Unit> PerformDebouncingTask<T>(this IObservable<T> source, Func<T, Task> task)
        {
            return source.PerformDebouncingTask(task, MainThread.Scheduler);
        }

        public static IObservable<Unit> PerformDebouncingTask<T>(this IObservable<T> source, Func<T, Task> task,
            IScheduler scheduler)
        {
            // RunSafe already catches, so the catch in Debounce is never reached here and a failed
            // run still emits Unit.
            return Debounce(source, async item =>
            {
                await RunSafe(task, item);
                return Unit.Default;
            }, scheduler);
        }

        /// <summary>
        /// Emits each finished task's result; a failing task emits nothing.
        /// </summary>
        public static IObservable<TResult> PerformDebouncingTask<T, TResult>(this IObservable<T> source,
            Func<Task<TResult>> task)
        {
            return Debounce(source, _ => task(), MainThread.Scheduler);
        }

        private static IObservable<TResult> Debounce<T, TResult>(IObservable<T> source, Func<T, Task<TResult>> task,
            IScheduler scheduler)
        {
            // Defer gives every subscription its own busy flag, so two subscribers to the same
            // result do not block each other.
            return Observable.Defer(() =>
            {
                var busy = 0;
                // An item passes only if it can switch the flag from 0 to 1 atomically, and the
                // finally sets it back once the task ends either way. For example: A starts, B
                // arrives and is dropped, A finishes, then C arrives and runs.
                return (scheduler == null ? source : source.ObserveOn(scheduler))
                    .Where(_ => Interlocked.CompareExchange(ref busy, 1, 0) == 0)
                    .SelectMany(async item =>
                    {
                        try
                        {
                            // The tuple marks success, so a failed run can be filtered out below
                            // without relying on a default TResult.
                            return (true, await task(item));
                        }
                        catch (Exception exception)
                        {
                            Debug.WriteLine(exception);
                            return (false, default(TResult));
                        }
                        finally
                        {
                            // Cleared in finally, so a throwing task cannot leave the flag set and
                            // block every later item.
                            Interlocked.Exchange(ref busy, 0);
                        }
                    })
                    .Where(result => result.Item1)
                    .Select(result => result.Item2);
            });
        }

        public static IObservable<Unit> PerformDebouncingTask<T>(this IObservable<T> source, Func<Task> task)
        {
            return source.PerformDebouncingTask(_ => task());
        }

        public static IObservable<Unit> PerformDebouncingTask<T>(this IObservable<T> source, Func<Task> task,
            IScheduler scheduler)
        {
            return source.PerformDebouncingTask(_ => task(), scheduler);
        }

        /// <summary>
        /// Items that arrive while a task runs are not queued: only the latest of them runs once
        /// the task ends.
        /// </summary>
        public static IObservable<Unit> PerformSamplingTask<T>(this IObservable<T> source, Func<T, Task> task)
        {
            // Create builds fresh state for each subscription. The gate guards running, hasPending
            // and pending, which both the source callback and the run loop touch.
            return Observable.Create<Unit>(observer =>
            {
                var gate = new object();
                var running = false;
                var hasPending = false;
                var pending = default(T);

                async Task RunAsync(T item)
                {
                    // One loop drains the backlog. After each run it emits, then under the lock
                    // either takes the pending item or marks itself idle, so an item that arrives
                    // at that moment is either picked up here or starts a new loop. Example: A
                    // runs while B and then C arrive; pending ends up as C, C runs after A, and B
                    // never runs.
                    while (true)
                    {
                        await RunSafe(task, item);
                        observer.OnNext(Unit.Default);

                        lock (gate)
                        {
                            if (!hasPending)
                            {
                                running = false;
                                return;
                            }

                            item = pending;
                            // Cleared so the stored item is not held after it has been taken.
                            pending = default;
                            hasPending = false;
                        }
                    }
                }

                return source.ObserveOn(MainThread.Scheduler).Subscribe(item =>
                {
                    lock (gate)
                    {
                        if (running)
                        {
                            // A newer item overwrites an older one that is still waiting.
                            pending = item;
                            hasPending = true;
                            return;
                        }

                        running = true;
                    }

                    // Not awaited, so the subscription callback returns at once; RunSafe keeps
                    // task exceptions from faulting this task.
                    _ = RunAsync(item);
                }, observer.OnError, observer.OnCompleted);
            });
        }

        public static IObservable<Unit> PerformSamplingTask<T>(this IObservable<T> source, Func<Task> task)
        {
            return source.PerformSamplingTask(_ => task());
        }

        /// <summary>
        /// Shared by all overloads. The exception goes to Debug.WriteLine, which is compiled only
        /// into debug builds, and is otherwise dropped.
        /// </summary>
        private static async Task RunSafe<T>(Func<T, Task> task, T item)
        {
            try
            {
                await task(item);
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception);
            }
        }
    }
}
