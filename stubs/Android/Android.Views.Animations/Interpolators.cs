// Stand-in for Android.Views.Animations' interpolators (Mono.Android): the curves animations are given.
using System;
using Android.Animation;
using Android.Runtime;

namespace Android.Views.Animations
{
    [Register("android/view/animation/Interpolator", DoNotGenerateAcw = true)]
    public interface IInterpolator : ITimeInterpolator
    {
    }

    [Register("android/view/animation/LinearInterpolator", DoNotGenerateAcw = true)]
    public class LinearInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => input;
    }

    [Register("android/view/animation/AccelerateDecelerateInterpolator", DoNotGenerateAcw = true)]
    public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => (float)(Math.Cos((input + 1) * Math.PI) / 2.0) + 0.5f;
    }

    [Register("android/view/animation/DecelerateInterpolator", DoNotGenerateAcw = true)]
    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        /// <summary>
        /// Only Android's default factor of 1 is modelled. There is no constructor that takes a
        /// factor.
        /// </summary>
        public float GetInterpolation(float input) => 1f - (1f - input) * (1f - input);
    }

    [Register("android/view/animation/OvershootInterpolator", DoNotGenerateAcw = true)]
    public class OvershootInterpolator : Java.Lang.Object, IInterpolator
    {
        readonly float tension;

        public OvershootInterpolator() : this(2f)
        {
        }

        public OvershootInterpolator(float tension)
        {
            this.tension = tension;
        }

        public float GetInterpolation(float t)
        {
            t -= 1f;
            return t * t * ((tension + 1) * t + tension) + 1f;
        }
    }
}
