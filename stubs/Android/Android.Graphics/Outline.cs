// Stand-in for Android.Graphics.Outline (Mono.Android): the shape a view is clipped to; it keeps the
// rounded rectangle it was given.
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/Outline", DoNotGenerateAcw = true)]
    public sealed class Outline : Java.Lang.Object
    {
        public Rect Bounds { get; } = new Rect();

        public float Radius { get; private set; }

        public void SetRoundRect(int left, int top, int right, int bottom, float radius)
        {
            Bounds.Set(left, top, right, bottom);
            Radius = radius;
        }
    }
}
