// Stand-in for Android.Text.Style's spans (Mono.Android): plain holders of what they style; a
// ClickableSpan's OnClick runs when LinkMovementMethod hands it a tap (TextView.PerformSpanClick).
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace Android.Text.Style
{
    [Register("android/text/style/CharacterStyle", DoNotGenerateAcw = true)]
    public abstract class CharacterStyle : Java.Lang.Object
    {
        /// <summary>
        /// Android declares this abstract. Here it has an empty body, and the color, style,
        /// typeface and underline spans don't override it, so none of them changes the paint.
        /// </summary>
        public virtual void UpdateDrawState(TextPaint tp)
        {
        }
    }

    [Register("android/text/style/ForegroundColorSpan", DoNotGenerateAcw = true)]
    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Color color)
        {
            ForegroundColor = color;
        }

        public ForegroundColorSpan(int color) : this(new Color(color))
        {
        }

        public Color ForegroundColor { get; }
    }

    [Register("android/text/style/BackgroundColorSpan", DoNotGenerateAcw = true)]
    public class BackgroundColorSpan : CharacterStyle
    {
        public BackgroundColorSpan(Color color)
        {
            BackgroundColor = color;
        }

        public Color BackgroundColor { get; }
    }

    [Register("android/text/style/StyleSpan", DoNotGenerateAcw = true)]
    public class StyleSpan : CharacterStyle
    {
        public StyleSpan(TypefaceStyle style)
        {
            Style = style;
        }

        public TypefaceStyle Style { get; }
    }

    [Register("android/text/style/TypefaceSpan", DoNotGenerateAcw = true)]
    public class TypefaceSpan : CharacterStyle
    {
        public TypefaceSpan(Typeface typeface)
        {
            Typeface = typeface;
        }

        public TypefaceSpan(string family)
        {
            Family = family;
        }

        public Typeface Typeface { get; }

        public string Family { get; }
    }

    [Register("android/text/style/UnderlineSpan", DoNotGenerateAcw = true)]
    public class UnderlineSpan : CharacterStyle
    {
    }

    [Register("android/text/style/ClickableSpan", DoNotGenerateAcw = true)]
    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(View widget);

        public override void UpdateDrawState(TextPaint ds)
        {
            // Android's ClickableSpan also sets the paint's color to its link color. This stub
            // only turns on underlining.
            ds.UnderlineText = true;
        }
    }

    [Register("android/text/style/URLSpan", DoNotGenerateAcw = true)]
    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url)
        {
            URL = url;
        }

        public string URL { get; }

        /// <summary>
        /// Android opens the link in a browser; the stand-in has none, so the tap ends here.
        /// </summary>
        public override void OnClick(View widget)
        {
        }
    }

    [Register("android/text/style/ImageSpan", DoNotGenerateAcw = true)]
    public class ImageSpan : CharacterStyle
    {
        public ImageSpan(Context context, int resourceId)
        {
            ResourceId = resourceId;
        }

        public ImageSpan(Context context, int resourceId, int verticalAlignment) : this(context, resourceId)
        {
        }

        public int ResourceId { get; }
    }

    [Register("android/text/style/AbsoluteSizeSpan", DoNotGenerateAcw = true)]
    public class AbsoluteSizeSpan : CharacterStyle
    {
        public AbsoluteSizeSpan(int size, bool dip)
        {
            Size = size;
        }

        public int Size { get; }
    }
}
