// Stand-in for Android.Views.KeyEvent, MotionEvent and Keycode (Mono.Android): the input events a test
// or the example hands to a view's Dispatch* methods.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Views
{
    public enum Keycode
    {
        Unknown = 0,
        Back = 4,
        Num0 = 7,
        Num1 = 8,
        Num2 = 9,
        Num3 = 10,
        Num4 = 11,
        Num5 = 12,
        Num6 = 13,
        Num7 = 14,
        Num8 = 15,
        Num9 = 16,
        DpadUp = 19,
        DpadDown = 20,
        Space = 62,
        Enter = 66,
        Del = 67,
        Search = 84,
        NumpadEnter = 160,
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
        Multiple = 2,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        Mask = 255,
    }

    [Register("android/view/InputEvent", DoNotGenerateAcw = true)]
    public abstract class InputEvent : Java.Lang.Object
    {
        protected InputEvent()
        {
        }

        public long EventTime { get; protected set; }
    }

    [Register("android/view/KeyEvent", DoNotGenerateAcw = true)]
    public class KeyEvent : InputEvent
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/view/KeyEvent", typeof(KeyEvent));

        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public KeyEventActions Action { get; }

        public Keycode KeyCode { get; }

        public int RepeatCount { get; set; }

        public bool IsCanceled { get; set; }
    }

    [Register("android/view/MotionEvent", DoNotGenerateAcw = true)]
    public sealed class MotionEvent : InputEvent
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/view/MotionEvent", typeof(MotionEvent));

        float x;
        float y;

        MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            this.x = x;
            this.y = y;
            RawX = x;
            RawY = y;
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public MotionEventActions Action { get; set; }

        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;

        public float RawX { get; }

        public float RawY { get; }

        public int PointerCount => 1;

        public float GetX() => x;

        public float GetY() => y;

        /// <summary>
        /// pointerIndex is ignored and PointerCount is always 1, so every index gives the single
        /// pointer. Android throws for an index out of range.
        /// </summary>
        public float GetX(int pointerIndex) => x;

        public float GetY(int pointerIndex) => y;

        public void SetLocation(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public void OffsetLocation(float deltaX, float deltaY) => SetLocation(x + deltaX, y + deltaY);

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent(action, x, y) { EventTime = eventTime };
        }

        public static MotionEvent Obtain(MotionEvent other)
        {
            return new MotionEvent(other.Action, other.x, other.y) { EventTime = other.EventTime };
        }

        /// <summary>
        /// The body is empty, so the event stays usable after Recycle. Android returns the event to
        /// a pool, and it must not be touched again.
        /// </summary>
        public void Recycle()
        {
        }
    }
}
