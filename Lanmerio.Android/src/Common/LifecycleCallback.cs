/*
 * One-shot lifecycle observer that runs a callback the first time a chosen event arrives and then
 * removes itself from the owner.
 */
using System;
using AndroidX.Lifecycle;
using Java.Lang;

namespace Lanmerio.Android.Common
{
    public class LifecycleCallback : Java.Lang.Object, ILifecycleEventObserver
    {
        private Action _callback;
        private Lifecycle.Event _targetEvent;

        public LifecycleCallback(Action callback, Lifecycle.Event targetEvent) {
            _callback = callback;
            _targetEvent = targetEvent;
        }

        public void OnStateChanged(ILifecycleOwner owner, Lifecycle.Event @event)
        {
            if (@event == _targetEvent) {
                _callback();
                Cleanup(owner);
            }
            else if (@event == Lifecycle.Event.OnDestroy) {
                Cleanup(owner);
            }
        }

        private void Cleanup(ILifecycleOwner owner)
        {
            owner.Lifecycle.RemoveObserver(this);
            _callback = null;
            _targetEvent = null;
            // Dispose releases the Java peer, so an instance must not be added as an observer
            // again.
            Dispose();
        }
    }
}
