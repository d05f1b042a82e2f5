// Stand-in for AndroidX.Activity (androidx.activity): ComponentActivity, the activity that owns a lifecycle and
// a back-press dispatcher, and the dispatcher with its callbacks. A back press goes to the last added enabled
// callback whose owner is started; with none, the activity's own back handling runs (it finishes).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using AndroidX.Lifecycle;

namespace AndroidX.Activity
{
    public class ComponentActivity : Android.App.Activity, ILifecycleOwner
    {
        readonly LifecycleRegistry lifecycle;

        public ComponentActivity()
        {
            lifecycle = new LifecycleRegistry(this);
            OnBackPressedDispatcher = new OnBackPressedDispatcher(() => base.OnBackPressed());
        }

        protected ComponentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            lifecycle = new LifecycleRegistry(this);
            OnBackPressedDispatcher = new OnBackPressedDispatcher(() => base.OnBackPressed());
        }

        public global::AndroidX.Lifecycle.Lifecycle Lifecycle => lifecycle;

        public OnBackPressedDispatcher OnBackPressedDispatcher { get; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            lifecycle.HandleLifecycleEvent(AndroidX.Lifecycle.Lifecycle.Event.OnCreate);
        }

        protected override void OnStart()
        {
            base.OnStart();
            lifecycle.HandleLifecycleEvent(AndroidX.Lifecycle.Lifecycle.Event.OnStart);
        }

        protected override void OnResume()
        {
            base.OnResume();
            lifecycle.HandleLifecycleEvent(AndroidX.Lifecycle.Lifecycle.Event.OnResume);
        }

        protected override void OnPause()
        {
            lifecycle.HandleLifecycleEvent(AndroidX.Lifecycle.Lifecycle.Event.OnPause);
            base.OnPause();
        }

        protected override void OnStop()
        {
            lifecycle.HandleLifecycleEvent(AndroidX.Lifecycle.Lifecycle.Event.OnStop);
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            lifecycle.HandleLifecycleEvent(AndroidX.Lifecycle.Lifecycle.Event.OnDestroy);
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            OnBackPressedDispatcher.OnBackPressed();
        }
    }

    public sealed class OnBackPressedDispatcher : Java.Lang.Object
    {
        readonly Action fallback;
        readonly List<(OnBackPressedCallback Callback, ILifecycleOwner Owner)> callbacks = new List<(OnBackPressedCallback, ILifecycleOwner)>();

        public OnBackPressedDispatcher(Action fallbackOnBackPressed)
        {
            fallback = fallbackOnBackPressed;
        }

        public bool HasEnabledCallbacks => callbacks.Any(c => IsActive(c));

        public void AddCallback(OnBackPressedCallback onBackPressedCallback)
        {
            AddCallback(null, onBackPressedCallback);
        }

        /// <summary>
        /// The callback counts only while the owner is at least started, and is removed when it is destroyed.
        /// </summary>
        public void AddCallback(ILifecycleOwner owner, OnBackPressedCallback onBackPressedCallback)
        {
            if (owner?.Lifecycle.CurrentState == AndroidX.Lifecycle.Lifecycle.State.Destroyed)
                return;
            // Each entry keeps the place it was added at for as long as it stays registered. In
            // AndroidX, a callback tied to an owner is taken out when the owner stops and added
            // back at the end when it starts again. After a stop and start, that callback then
            // outranks callbacks added in between, which this stub does not do.
            callbacks.Add((onBackPressedCallback, owner));
            onBackPressedCallback.Removed += () => callbacks.RemoveAll(c => c.Callback == onBackPressedCallback);
            owner?.Lifecycle.AddObserver(new DestroyObserver(() => onBackPressedCallback.Remove()));
        }

        public void OnBackPressed()
        {
            for (int i = callbacks.Count - 1; i >= 0; i--)
            {
                if (IsActive(callbacks[i]))
                {
                    callbacks[i].Callback.HandleOnBackPressed();
                    return;
                }
            }
            fallback?.Invoke();
        }

        static bool IsActive((OnBackPressedCallback Callback, ILifecycleOwner Owner) c) =>
            c.Callback.Enabled && (c.Owner == null || c.Owner.Lifecycle.CurrentState.IsAtLeast(AndroidX.Lifecycle.Lifecycle.State.Started));

        sealed class DestroyObserver : Java.Lang.Object, ILifecycleEventObserver
        {
            readonly Action onDestroy;

            public DestroyObserver(Action onDestroy)
            {
                this.onDestroy = onDestroy;
            }

            public void OnStateChanged(ILifecycleOwner source, AndroidX.Lifecycle.Lifecycle.Event e)
            {
                if (e == AndroidX.Lifecycle.Lifecycle.Event.OnDestroy)
                {
                    source.Lifecycle.RemoveObserver(this);
                    onDestroy();
                }
            }
        }
    }

    public abstract class OnBackPressedCallback : Java.Lang.Object
    {
        protected OnBackPressedCallback(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; set; }

        internal event Action Removed;

        public abstract void HandleOnBackPressed();

        public void Remove()
        {
            Removed?.Invoke();
        }
    }
}
