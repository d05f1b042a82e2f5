// Stand-in for Android.Widget.ImageView and ImageButton (Mono.Android): the image (resource id,
// drawable or bitmap), scale type, tint and colour filter are kept.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Interop;

namespace Android.Widget
{
    [Register("android/widget/ImageView", DoNotGenerateAcw = true)]
    public class ImageView : View
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/widget/ImageView", typeof(ImageView));

        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            var src = attrs?.GetAttributeValue(LayoutInflater.AndroidNamespace, "src");
            // Only a reference such as @drawable/name gives an image here. Android also accepts a
            // colour value for android:src and shows it as a colour drawable.
            if (src != null && src.StartsWith("@", StringComparison.Ordinal))
            {
                var kind = src.Contains("mipmap/") ? "mipmap" : "drawable";
                var id = AppResources.Identifier(kind, AppResources.ReferenceName(src));
                if (id != 0)
                    SetImageResource(id);
            }
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public Drawable Drawable { get; private set; }

        /// <summary>
        /// The drawable resource last set with SetImageResource, or 0.
        /// </summary>
        public int ImageResource { get; private set; }

        public Bitmap ImageBitmap { get; private set; }

        public ScaleType CurrentScaleType { get; private set; } = ScaleType.FitCenter;

        public ColorFilter ColorFilter { get; private set; }

        public bool AdjustViewBounds { get; set; }

        public virtual void SetImageResource(int resId)
        {
            ImageResource = resId;
            ImageBitmap = null;
            Drawable = resId == 0 ? null : new ResourceDrawable(resId);
        }

        public virtual void SetImageDrawable(Drawable drawable)
        {
            ImageResource = drawable is ResourceDrawable resource ? resource.ResourceId : 0;
            ImageBitmap = (drawable as BitmapDrawable)?.Bitmap;
            Drawable = drawable;
        }

        public virtual void SetImageBitmap(Bitmap bm)
        {
            ImageResource = 0;
            ImageBitmap = bm;
            Drawable = bm == null ? null : new BitmapDrawable(bm);
        }

        public void SetScaleType(ScaleType scaleType) => CurrentScaleType = scaleType;

        public void SetColorFilter(Color color) => ColorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop);

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

        public void SetColorFilter(ColorFilter cf) => ColorFilter = cf;

        public void ClearColorFilter() => ColorFilter = null;

        [Register("android/widget/ImageView$ScaleType", DoNotGenerateAcw = true)]
        public sealed class ScaleType : Java.Lang.Object
        {
            public static ScaleType Center { get; } = new ScaleType();

            public static ScaleType CenterCrop { get; } = new ScaleType();

            public static ScaleType CenterInside { get; } = new ScaleType();

            public static ScaleType FitCenter { get; } = new ScaleType();

            public static ScaleType FitXy { get; } = new ScaleType();

            public static ScaleType Matrix { get; } = new ScaleType();
        }
    }

    [Register("android/widget/ImageButton", DoNotGenerateAcw = true)]
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
            Clickable = true;
        }

        public ImageButton(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Clickable = true;
        }

        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
