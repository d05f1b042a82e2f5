/*
 * Keeps an ordered queue of dialog fragment requests for one fragment manager and shows them one
 * at a time. OnCreate binds the queue to a manager and registers lifecycle callbacks whose destroy
 * event clears the current dialog and pulls the next one, while OnResume and OnPause open and
 * close the gate. Show adds a request and tries to show it at once. The calls must come in this
 * order: OnCreate, then OnResume; after that, Show calls and destruction of the current dialog
 * move the queue on.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Android.OS;
using AndroidX.Fragment.App;
using DryIoc;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.DependencyInjection;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Shows popups one at a time: the next opens when the one on screen is destroyed, and none
    /// opens while the owner is paused. A screen already queued is not queued twice.
    /// </summary>
    public class DroidPopupQueue
    {
        /// <summary>
        /// Pending requests in arrival order; Contains uses PopupQueueItem's Equals to decide what
        /// counts as a duplicate.
        /// </summary>
        private readonly List<PopupQueueItem> _queue = new List<PopupQueueItem>();
        private FragmentManager? _fragmentManager;
        /// <summary>
        /// The dialog on screen; while it is set, ShowNext does nothing.
        /// </summary>
        private DialogFragment? _current;
        private bool _resumed;

        public static DroidPopupQueue CreateFor(Fragment owner) =>
            DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<DroidPopupQueue>();

        public IDisposable OnCreate(FragmentManager fragmentManager)
        {
            _fragmentManager = fragmentManager;
            var callbacks = new DismissCallbacks(this);
            fragmentManager.RegisterFragmentLifecycleCallbacks(callbacks, false);
            // Disposing unregisters the callbacks and drops the manager and every pending item;
            // _current is left as it is.
            return Disposable.Create(() =>
            {
                fragmentManager.UnregisterFragmentLifecycleCallbacks(callbacks);
                _fragmentManager = null;
                _queue.Clear();
            });
        }

        public void OnResume()
        {
            _resumed = true;
            ShowNext();
        }

        public void OnPause() => _resumed = false;

        /// <summary>
        /// The parameter is a ready arguments bundle or a navigation parameter.
        /// </summary>
        public void Show<T>(object? parameter = null) where T : DialogFragment
        {
            var item = new PopupQueueItem(typeof(T), parameter);
            if (!_queue.Contains(item))
            {
                _queue.Add(item);
            }

            ShowNext();
        }

        public void RemoveFromQueue<T>() where T : DialogFragment => _queue.RemoveAll(i => i.ScreenType == typeof(T));

        private void ShowNext()
        {
            // All four must hold: resumed, nothing on screen, a bound manager and a pending item.
            // Otherwise the request waits for OnResume or for the current dialog's destruction.
            if (!_resumed || _current != null || _fragmentManager == null || _queue.Count == 0)
            {
                return;
            }

            var item = _queue[0];
            _queue.RemoveAt(0);

            // The dialog is built through the manager's own fragment factory from the Java class
            // of the screen type, so that factory decides how it is constructed.
            var dialog = (DialogFragment)_fragmentManager.FragmentFactory.Instantiate(
                Java.Lang.Class.FromType(item.ScreenType).ClassLoader, Java.Lang.Class.FromType(item.ScreenType).Name);
            if (item.Parameter != null)
            {
                // A Bundle is used as it is; any other parameter is turned into a nav bundle.
                dialog.Arguments = item.Parameter as Bundle ?? item.Parameter.ToNavBundle();
            }

            _current = dialog;
            // The screen type's name serves as the fragment tag.
            dialog.Show(_fragmentManager, item.ScreenType.Name);
        }

        private sealed class DismissCallbacks : FragmentManager.FragmentLifecycleCallbacks
        {
            private readonly DroidPopupQueue _queue;

            public DismissCallbacks(DroidPopupQueue queue) => _queue = queue;

            /// <summary>
            /// Only the destruction of the dialog this queue showed moves it on; other fragments of
            /// the same manager are ignored.
            /// </summary>
            public override void OnFragmentDestroyed(FragmentManager fm, Fragment f)
            {
                if (f == _queue._current)
                {
                    _queue._current = null;
                    _queue.ShowNext();
                }
            }
        }
    }
}
