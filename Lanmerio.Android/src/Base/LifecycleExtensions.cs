using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Lanmerio.Common.Helpers;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Ties subscriptions and other disposables to an Android lifecycle.
    /// </summary>
    public static class LifecycleExtensions
    {
        /// <summary>
        /// Handles each value on the main thread; an exception in the handler is written out and
        /// does not end the subscription's owner. Disposed when the owner is destroyed.
        /// </summary>
        public static IDisposable SafeSubscribe<T>(this IObservable<T> source, Action<T> onNext, ILifecycleOwner owner)
        {
            return source.SafeSubscribe(onNext).AutoDisposeOnDestroy(owner);
        }

        /// <summary>
        /// As above, but the subscription is added to the disposables, which end it when disposed.
        /// </summary>
        public static IDisposable SafeSubscribe<T>(this IObservable<T> source, Action<T> onNext, ICollection<IDisposable> disposables)
        {
            var subscription = source.SafeSubscribe(onNext);
            disposables.Add(subscription);
            return subscription;
        }

        private static IDisposable SafeSubscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(value =>
                {
                    try
                    {
                        onNext(value);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                });
        }

        public static T AutoDisposeOnDestroy<T>(this T disposable, ILifecycleOwner owner) where T : IDisposable =>
            disposable.AutoDispose(owner, Lifecycle.Event.OnDestroy);

        public static IEnumerable<IDisposable> AutoDisposeAllOnDestroy(this IEnumerable<IDisposable> disposables, ILifecycleOwner owner)
        {
            foreach (var disposable in disposables)
            {
                disposable.AutoDisposeOnDestroy(owner);
            }

            return disposables;
        }

        /// <summary>
        /// Disposes when the owner's lifecycle reaches the event (OnDestroy by default). An owner
        /// already destroyed disposes at once.
        /// </summary>
        public static T AutoDispose<T>(this T disposable, ILifecycleOwner owner, Lifecycle.Event? disposeOn = null) where T : IDisposable
        {
            var lifecycle = owner.Lifecycle;
            if (lifecycle.CurrentState == Lifecycle.State.Destroyed)
            {
                disposable.Dispose();
                return disposable;
            }

            lifecycle.AddObserver(new LifecycleEventObserver(lifecycle, disposeOn ?? Lifecycle.Event.OnDestroy, disposable.Dispose));
            return disposable;
        }

        /// <summary>
        /// Completes once the lifecycle of the activity is at least in the given state.
        /// </summary>
        public static Task WaitForStateAsync(this ILifecycleOwner owner, Lifecycle.State state)
        {
            var lifecycle = owner.Lifecycle;
            if (lifecycle.CurrentState.IsAtLeast(state))
            {
                return Task.CompletedTask;
            }

            var tcs = new TaskCompletionSource<bool>();
            lifecycle.AddObserver(new LifecycleEventObserver(lifecycle, null, () => tcs.TrySetResult(true), state));
            return tcs.Task;
        }

        /// <summary>
        /// Runs the action once, when the owner's lifecycle reaches the event; a destroyed owner
        /// runs it at once. Like AutoDispose, OnDestroy also triggers it.
        /// </summary>
        public static void LaunchWhen(this ILifecycleOwner owner, Action action, Lifecycle.Event @event)
        {
            var lifecycle = owner.Lifecycle;
            if (lifecycle.CurrentState == Lifecycle.State.Destroyed)
            {
                action();
                return;
            }

            lifecycle.AddObserver(new LifecycleEventObserver(lifecycle, @event, action));
        }

        public static async Task<FragmentManager> GetSupportFragmentManagerAsync(this FragmentActivity activity)
        {
            await activity.WaitForStateAsync(Lifecycle.State.Resumed);
            return activity.SupportFragmentManager;
        }

        private sealed class LifecycleEventObserver : Java.Lang.Object, ILifecycleEventObserver
        {
            private readonly Lifecycle _lifecycle;
            private readonly Lifecycle.Event? _event;
            private readonly Lifecycle.State? _state;
            private Action? _action;

            public LifecycleEventObserver(Lifecycle lifecycle, Lifecycle.Event? @event, Action action, Lifecycle.State? state = null)
            {
                _lifecycle = lifecycle;
                _event = @event;
                _state = state;
                _action = action;
            }

            public void OnStateChanged(ILifecycleOwner source, Lifecycle.Event e)
            {
                var reached = _state != null
                    ? _lifecycle.CurrentState.IsAtLeast(_state)
                    : e == _event || e == Lifecycle.Event.OnDestroy;
                if (!reached || _action == null)
                {
                    return;
                }

                var action = _action;
                _action = null;
                _lifecycle.RemoveObserver(this);
                action();
            }
        }
    }
}
