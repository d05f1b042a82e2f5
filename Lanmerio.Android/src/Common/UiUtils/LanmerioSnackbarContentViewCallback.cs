/*
 * When the snackbar content animates in, this pops the LanmerioSnackbarView's icon from zero to
 * full size with an overshoot. Animating out does nothing.
 */
using Android.Animation;
using Android.Views;
using Android.Views.Animations;
using Google.Android.Material.Snackbar;
using Lanmerio.Android.Controls;

namespace Lanmerio.Android.Common.UiUtils
{
    public class LanmerioSnackbarContentViewCallback : Java.Lang.Object, IContentViewCallback
    {
        readonly LanmerioSnackbarView _lanmerioSnackbarView;

        public LanmerioSnackbarContentViewCallback(LanmerioSnackbarView lanmerioSnackbarView)
        {
            _lanmerioSnackbarView = lanmerioSnackbarView;
        }

        public void AnimateContentIn(int delay, int duration)
        {
            // Both axes scale from 0 to 1 together, so the icon grows evenly from its pivot.
            ObjectAnimator scaleX = ObjectAnimator.OfFloat(_lanmerioSnackbarView.IconImage, View.ScaleXs, 0f, 1f);
            ObjectAnimator scaleY = ObjectAnimator.OfFloat(_lanmerioSnackbarView.IconImage, View.ScaleYs, 0f, 1f);

            AnimatorSet set = new AnimatorSet();
            set.PlayTogether(scaleX, scaleY);
            // OvershootInterpolator makes the scale pass 1 briefly before settling back, which
            // gives a bounce.
            set.SetInterpolator(new OvershootInterpolator());
            set.SetDuration(450);
            set.StartDelay = 100;
            set.Start();
        }

        public void AnimateContentOut(int delay, int duration) { }
    }
}
