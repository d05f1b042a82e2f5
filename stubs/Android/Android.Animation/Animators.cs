// Stand-in for Android.Animation (Mono.Android): animators keep their settings; Start jumps to the end
// (there is no frame clock): the target gets its end value, Update, listeners' start and end run.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Views;

namespace Android.Animation
{
    public enum ValueAnimatorRepeatMode
    {
        Restart = 1,
        Reverse = 2,
    }

    [Register("android/animation/TimeInterpolator", DoNotGenerateAcw = true)]
    public interface ITimeInterpolator : IJavaObject
    {
        float GetInterpolation(float input);
    }

    [Register("android/animation/Animator", DoNotGenerateAcw = true)]
    public abstract class Animator : Java.Lang.Object
    {
        readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();

        public long Duration { get; protected set; } = 300;

        /// <summary>
        /// Start does not wait for this delay here; Android holds the animation back by it before
        /// running.
        /// </summary>
        public long StartDelay { get; set; }

        public bool IsRunning { get; protected set; }

        public ITimeInterpolator Interpolator { get; private set; }

        public event EventHandler AnimationStart;

        public event EventHandler AnimationEnd;

        public event EventHandler AnimationCancel;

        public virtual Animator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        /// <summary>
        /// The interpolator is only stored: the stub jumps straight to the end value, so nothing
        /// shapes progress.
        /// </summary>
        public virtual void SetInterpolator(ITimeInterpolator value) => Interpolator = value;

        public void AddListener(IAnimatorListener listener) => listeners.Add(listener);

        public void RemoveListener(IAnimatorListener listener) => listeners.Remove(listener);

        public void RemoveAllListeners() => listeners.Clear();

        public virtual void Start()
        {
            IsRunning = true;
            foreach (var listener in listeners.ToArray())
                listener.OnAnimationStart(this);
            AnimationStart?.Invoke(this, EventArgs.Empty);
            Run();
            End();
        }

        private protected virtual void Run()
        {
        }

        public virtual void End()
        {
            if (!IsRunning)
                return;
            IsRunning = false;
            foreach (var listener in listeners.ToArray())
                listener.OnAnimationEnd(this);
            AnimationEnd?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            if (!IsRunning)
                return;
            foreach (var listener in listeners.ToArray())
                listener.OnAnimationCancel(this);
            AnimationCancel?.Invoke(this, EventArgs.Empty);
            End();
        }

        [Register("android/animation/Animator$AnimatorListener", DoNotGenerateAcw = true)]
        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationCancel(Animator animation);

            void OnAnimationEnd(Animator animation);

            void OnAnimationRepeat(Animator animation);

            void OnAnimationStart(Animator animation);
        }
    }

    [Register("android/animation/AnimatorListenerAdapter", DoNotGenerateAcw = true)]
    public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        public virtual void OnAnimationCancel(Animator animation)
        {
        }

        public virtual void OnAnimationEnd(Animator animation)
        {
        }

        public virtual void OnAnimationRepeat(Animator animation)
        {
        }

        public virtual void OnAnimationStart(Animator animation)
        {
        }
    }

    [Register("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
    public class ValueAnimator : Animator
    {
        private protected object[] values = Array.Empty<object>();

        /// <summary>
        /// RepeatMode and RepeatCount are only stored. The stub runs once and never calls
        /// OnAnimationRepeat, while Android repeats as they are set.
        /// </summary>
        public ValueAnimatorRepeatMode RepeatMode { get; set; } = ValueAnimatorRepeatMode.Restart;

        public int RepeatCount { get; set; }

        /// <summary>
        /// This is never set here, so it stays null, while Android reports the current value. The
        /// stub's end value is in AnimatedValueObject instead.
        /// </summary>
        public Java.Lang.Object AnimatedValue { get; private set; }

        public object AnimatedValueObject { get; private set; }

        public float AnimatedFraction { get; private set; }

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { values = values.Cast<object>().ToArray() };

        public static ValueAnimator OfInt(params int[] values) => new ValueAnimator { values = values.Cast<object>().ToArray() };

        public static ValueAnimator OfArgb(params int[] values) => new ValueAnimator { values = values.Cast<object>().ToArray() };

        public override ValueAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        private protected override void Run()
        {
            AnimatedFraction = 1f;
            AnimatedValueObject = values.Length > 0 ? values[values.Length - 1] : null;
            ApplyEndValue(AnimatedValueObject);
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
        }

        private protected virtual void ApplyEndValue(object value)
        {
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation)
            {
                Animation = animation;
            }

            public ValueAnimator Animation { get; }
        }
    }

    [Register("android/animation/ObjectAnimator", DoNotGenerateAcw = true)]
    public sealed class ObjectAnimator : ValueAnimator
    {
        Java.Lang.Object target;
        string propertyName;

        public static ObjectAnimator OfFloat(Java.Lang.Object target, Property property, params float[] values) => OfFloat(target, property.Name, values);

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
        {
            var animator = new ObjectAnimator { target = target, propertyName = propertyName };
            animator.values = values.Cast<object>().ToArray();
            return animator;
        }

        /// <summary>
        /// Only a View target and these six property names take the end value. Android sets any
        /// named property through its setter.
        /// </summary>
        private protected override void ApplyEndValue(object value)
        {
            if (target is not View view || value is not float end)
                return;
            switch (propertyName)
            {
                case "alpha":
                    view.Alpha = end;
                    break;
                case "scaleX":
                    view.ScaleX = end;
                    break;
                case "scaleY":
                    view.ScaleY = end;
                    break;
                case "translationX":
                    view.TranslationX = end;
                    break;
                case "translationY":
                    view.TranslationY = end;
                    break;
                case "rotation":
                    view.Rotation = end;
                    break;
            }
        }
    }

    [Register("android/animation/AnimatorSet", DoNotGenerateAcw = true)]
    public sealed class AnimatorSet : Animator
    {
        readonly List<Animator> animators = new List<Animator>();

        public void PlayTogether(params Animator[] items) => animators.AddRange(items);

        public void PlaySequentially(params Animator[] items) => animators.AddRange(items);

        /// <summary>
        /// Only children added before this call get the duration. Android's AnimatorSet applies its
        /// duration to all children when the set starts.
        /// </summary>
        public override AnimatorSet SetDuration(long duration)
        {
            foreach (var animator in animators)
                animator.SetDuration(duration);
            Duration = duration;
            return this;
        }

        private protected override void Run()
        {
            foreach (var animator in animators)
                animator.Start();
        }
    }
}
