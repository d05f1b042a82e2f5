// Stand-in for Google.Android.Material.Snackbar (Material Components): BaseTransientBottomBar, a bar
// that wraps its content and, when shown, is added to its parent (and removed when dismissed).
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;

namespace Google.Android.Material.Snackbar
{
    [Register("com/google/android/material/snackbar/BaseTransientBottomBar", DoNotGenerateAcw = true)]
    public abstract class BaseTransientBottomBar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        readonly ViewGroup targetParent;
        readonly IContentViewCallback contentViewCallback;

        protected BaseTransientBottomBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected BaseTransientBottomBar(ViewGroup parent, View content, IContentViewCallback contentViewCallback)
        {
            targetParent = parent ?? throw new ArgumentNullException(nameof(parent));
            this.contentViewCallback = contentViewCallback;
            var layout = new FrameLayout(parent.Context);
            layout.LayoutParameters = parent is CoordinatorLayout
                ? new CoordinatorLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
                : new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            layout.AddView(content);
            View = layout;
        }

        public View View { get; }

        public int Duration { get; set; } = LengthLong;

        public bool IsShown { get; private set; }

        public BaseTransientBottomBar SetDuration(int duration)
        {
            Duration = duration;
            return this;
        }

        /// <summary>
        /// Adds the view at once and never removes it on a timer, whatever Duration holds, unlike
        /// Material Components, which hides the bar after its short or long time.
        /// </summary>
        public void Show()
        {
            if (IsShown || targetParent == null)
                return;
            targetParent.AddView(View);
            IsShown = true;
            contentViewCallback?.AnimateContentIn(0, 250);
        }

        /// <summary>
        /// Removes the view at once, without waiting for an exit animation to finish.
        /// </summary>
        public void Dismiss()
        {
            if (!IsShown)
                return;
            contentViewCallback?.AnimateContentOut(0, 250);
            targetParent.RemoveView(View);
            IsShown = false;
        }
    }

    [Register("com/google/android/material/snackbar/ContentViewCallback", "", "")]
    public interface IContentViewCallback : IJavaObject
    {
        void AnimateContentIn(int delay, int duration);

        void AnimateContentOut(int delay, int duration);
    }
}
