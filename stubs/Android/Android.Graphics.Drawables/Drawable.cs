// Stand-in for Android.Graphics.Drawables (Mono.Android): drawables keep their bounds, alpha, tint and
// (for the ones made from a resource) the resource id; nothing is drawn.
using Android.Runtime;

namespace Android.Graphics.Drawables
{
    [Register("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
    public abstract class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; private set; } = new Rect();

        public virtual int IntrinsicWidth => -1;

        public virtual int IntrinsicHeight => -1;

        public virtual int Alpha { get; set; } = 255;

        public int? Tint { get; private set; }

        public ColorFilter ColorFilter { get; private set; }

        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);

        public virtual void SetAlpha(int alpha) => Alpha = alpha;

        public virtual void SetTint(int tintColor) => Tint = tintColor;

        public virtual void SetColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

        public virtual Drawable Mutate() => this;

        public virtual void Draw(Canvas canvas)
        {
        }
    }

    /// <summary>
    /// A drawable made from the app's drawable resource of that id.
    /// </summary>
    sealed class ResourceDrawable : Drawable
    {
        internal ResourceDrawable(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; }
    }

    [Register("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
    public class ColorDrawable : Drawable
    {
        public ColorDrawable()
        {
        }

        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    [Register("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }

        public override int IntrinsicWidth => Bitmap?.Width ?? -1;

        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
    }

    [Register("android/graphics/drawable/GradientDrawable", DoNotGenerateAcw = true)]
    public class GradientDrawable : Drawable
    {
        public float CornerRadius { get; private set; }

        public Color Color { get; private set; }

        public void SetCornerRadius(float radius) => CornerRadius = radius;

        public void SetColor(int argb) => Color = new Color(argb);

        /// <summary>
        /// This stub drops the width and colour. Android's GradientDrawable draws a stroke with
        /// them around the shape.
        /// </summary>
        public void SetStroke(int width, Color color)
        {
        }
    }
}
