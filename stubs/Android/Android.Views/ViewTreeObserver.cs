// Stand-in for Android.Views.ViewTreeObserver (Mono.Android): global-layout listeners and the
// GlobalLayout event, raised by DispatchOnGlobalLayout (nothing lays views out by itself).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        readonly List<IOnGlobalLayoutListener> globalLayoutListeners = new List<IOnGlobalLayoutListener>();
        readonly List<IOnPreDrawListener> preDrawListeners = new List<IOnPreDrawListener>();

        internal ViewTreeObserver()
        {
        }

        /// <summary>
        /// This stub always answers true. In Android an observer turns dead once it has been merged
        /// into another tree, and then its methods throw.
        /// </summary>
        public bool IsAlive => true;

        public event EventHandler GlobalLayout;

        public event EventHandler<PreDrawEventArgs> PreDraw;

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => globalLayoutListeners.Add(listener);

        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => globalLayoutListeners.Remove(listener);

        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener listener) => globalLayoutListeners.Remove(listener);

        public void AddOnPreDrawListener(IOnPreDrawListener listener) => preDrawListeners.Add(listener);

        public void RemoveOnPreDrawListener(IOnPreDrawListener listener) => preDrawListeners.Remove(listener);

        public void DispatchOnGlobalLayout()
        {
            foreach (var listener in globalLayoutListeners.ToArray())
                listener.OnGlobalLayout();
            GlobalLayout?.Invoke(this, EventArgs.Empty);
        }

        public bool DispatchOnPreDraw()
        {
            var proceed = true;
            foreach (var listener in preDrawListeners.ToArray())
                proceed &= listener.OnPreDraw();
            if (PreDraw != null)
            {
                var args = new PreDrawEventArgs(true);
                PreDraw(this, args);
                proceed &= args.Handled;
            }
            return proceed;
        }

        [Register("android/view/ViewTreeObserver$OnGlobalLayoutListener", DoNotGenerateAcw = true)]
        public interface IOnGlobalLayoutListener : IJavaObject
        {
            void OnGlobalLayout();
        }

        [Register("android/view/ViewTreeObserver$OnPreDrawListener", DoNotGenerateAcw = true)]
        public interface IOnPreDrawListener : IJavaObject
        {
            bool OnPreDraw();
        }

        public class PreDrawEventArgs : EventArgs
        {
            public PreDrawEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }
    }
}
