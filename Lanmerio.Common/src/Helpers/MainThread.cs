/*
 * Adapts Xamarin.Essentials main-thread dispatch to an Rx scheduler so that Rx operators can
 * deliver work on the UI thread. Work due now is dispatched at once, while delayed work first
 * waits on Task.Delay.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerio.Common.Helpers
{
    public static class MainThread
    {
        /// <summary>
        /// Runs scheduled work on the UI thread, for ObserveOn.
        /// </summary>
        public static IScheduler Scheduler { get; } = new MainThreadScheduler();

        private sealed class MainThreadScheduler : LocalScheduler
        {
            public override IDisposable Schedule<TState>(TState state, TimeSpan dueTime,
                Func<IScheduler, TState, IDisposable> action)
            {
                // result holds whatever the action returns once it has run. cancellation doubles
                // as the flag Run checks, so disposing before the action starts skips it.
                var result = new SingleAssignmentDisposable();
                var cancellation = new CancellationDisposable();

                void Run()
                {
                    if (!cancellation.IsDisposed)
                    {
                        result.Disposable = action(this, state);
                    }
                }

                // Normalize turns a negative delay into zero, so such work is dispatched
                // immediately.
                var due = System.Reactive.Concurrency.Scheduler.Normalize(dueTime);
                if (due == TimeSpan.Zero)
                {
                    Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(Run);
                }
                else
                {
                    // With OnlyOnRanToCompletion, a delay cancelled by disposal posts nothing to
                    // the main thread.
                    Task.Delay(due, cancellation.Token).ContinueWith(
                        _ => Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(Run),
                        CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);
                }

                // Disposing this cancels work that has not run yet and disposes whatever the
                // action returned.
                return new CompositeDisposable(cancellation, result);
            }
        }
    }
}
