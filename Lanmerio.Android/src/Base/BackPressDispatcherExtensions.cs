/*
 * Lets a plain Action handle back presses: the extension wraps it in a callback subclass,
 * registers it against the lifecycle owner and returns it so the caller can disable or remove it.
 */
using System;
using AndroidX.Activity;
using AndroidX.Lifecycle;

namespace Lanmerio.Android.Base
{
    internal static class BackPressDispatcherExtensions
    {
        public static OnBackPressedCallback AddCallback(this OnBackPressedDispatcher dispatcher,
            ILifecycleOwner lifecycleOwner, Action action)
        {
            var callback = new DelegateOnBackPressedCallback(action);
            dispatcher.AddCallback(lifecycleOwner, callback);
            return callback;
        }
    }

    internal class DelegateOnBackPressedCallback : OnBackPressedCallback
    {
        private readonly Action _action;

        /// <summary>
        /// Passing true starts the callback enabled.
        /// </summary>
        public DelegateOnBackPressedCallback(Action action) : base(true)
        {
            _action = action;
        }

        public override void HandleOnBackPressed()
        {
            _action();
        }
    }
}
