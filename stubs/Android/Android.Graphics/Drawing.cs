// Stand-in for Android.Graphics' drawing types (Mono.Android): Paint, Path, Canvas, Typeface,
// PorterDuff and colour filters, BitmapFactory. They keep what is set on them; nothing is drawn.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        FilterBitmap = 2,
        Dither = 4,
        UnderlineText = 8,
        StrikeThruText = 16,
        FakeBoldText = 32,
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    [Register("android/graphics/Paint", DoNotGenerateAcw = true)]
    public class Paint : Java.Lang.Object
    {
        public Paint()
        {
        }

        public Paint(PaintFlags flags)
        {
            Flags = flags;
        }

        public PaintFlags Flags { get; set; }

        /// <summary>
        /// The default here is Color(0), transparent. Android's Paint starts out black.
        /// </summary>
        public Color Color { get; set; }

        public float StrokeWidth { get; set; }

        public float TextSize { get; set; }

        public bool AntiAlias
        {
            get => (Flags & PaintFlags.AntiAlias) != 0;
            set => Flags = value ? Flags | PaintFlags.AntiAlias : Flags & ~PaintFlags.AntiAlias;
        }

        public Typeface Typeface { get; set; }

        public Style PaintStyle { get; private set; } = Style.Fill;

        public Xfermode Xfermode { get; private set; }

        public ColorFilter ColorFilter { get; private set; }

        public void SetStyle(Style style) => PaintStyle = style;

        public Xfermode SetXfermode(Xfermode xfermode) => Xfermode = xfermode;

        public ColorFilter SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        /// <summary>
        /// This is a fixed estimate of half the text size per character, so "abcd" at size 20
        /// measures 40. Android measures the glyphs of the typeface.
        /// </summary>
        public float MeasureText(string text) => text.Length * TextSize / 2;

        [Register("android/graphics/Paint$Style", DoNotGenerateAcw = true)]
        public sealed class Style : Java.Lang.Object
        {
            public static Style Fill { get; } = new Style();

            public static Style Stroke { get; } = new Style();

            public static Style FillAndStroke { get; } = new Style();
        }
    }

    [Register("android/graphics/Path", DoNotGenerateAcw = true)]
    public class Path : Java.Lang.Object
    {
        public FillType CurrentFillType { get; private set; } = FillType.Winding;

        public bool IsEmpty { get; private set; } = true;

        public void Reset() => IsEmpty = true;

        public void SetFillType(FillType ft) => CurrentFillType = ft;

        public void AddRect(RectF rect, Direction dir) => IsEmpty = false;

        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) => IsEmpty = false;

        public void AddCircle(float x, float y, float radius, Direction dir) => IsEmpty = false;

        public void MoveTo(float x, float y) => IsEmpty = false;

        public void LineTo(float x, float y) => IsEmpty = false;

        public void Close()
        {
        }

        [Register("android/graphics/Path$Direction", DoNotGenerateAcw = true)]
        public sealed class Direction : Java.Lang.Object
        {
            public static Direction Cw { get; } = new Direction();

            public static Direction Ccw { get; } = new Direction();
        }

        [Register("android/graphics/Path$FillType", DoNotGenerateAcw = true)]
        public sealed class FillType : Java.Lang.Object
        {
            public static FillType Winding { get; } = new FillType();

            public static FillType EvenOdd { get; } = new FillType();

            public static FillType InverseWinding { get; } = new FillType();

            public static FillType InverseEvenOdd { get; } = new FillType();
        }
    }

    [Register("android/graphics/Canvas", DoNotGenerateAcw = true)]
    public class Canvas : Java.Lang.Object
    {
        public Canvas()
        {
        }

        public Canvas(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }

        public int Width => Bitmap?.Width ?? 0;

        public int Height => Bitmap?.Height ?? 0;

        /// <summary>
        /// This stub always gives 1. Android gives the save count before saving, so that count
        /// rises with each unrestored Save.
        /// </summary>
        public int Save() => 1;

        public void Restore()
        {
        }

        public void Translate(float dx, float dy)
        {
        }

        /// <summary>
        /// This stub always gives true. Android gives false when the clip left after the call is
        /// empty.
        /// </summary>
        public bool ClipRect(Rect rect) => true;

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawRect(RectF rect, Paint paint)
        {
        }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }

        public void DrawColor(Color color)
        {
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint)
        {
        }
    }

    [Register("android/graphics/Typeface", DoNotGenerateAcw = true)]
    public class Typeface : Java.Lang.Object
    {
        Typeface(TypefaceStyle style)
        {
            Style = style;
        }

        public TypefaceStyle Style { get; }

        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;

        public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

        public static Typeface Default { get; } = new Typeface(TypefaceStyle.Normal);

        public static Typeface DefaultBold { get; } = new Typeface(TypefaceStyle.Bold);

        /// <summary>
        /// The family is ignored, so only the style is kept. Android builds the typeface from the
        /// given family.
        /// </summary>
        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(style);

        public static Typeface DefaultFromStyle(TypefaceStyle style) => new Typeface(style);
    }

    [Register("android/graphics/Xfermode", DoNotGenerateAcw = true)]
    public class Xfermode : Java.Lang.Object
    {
    }

    [Register("android/graphics/PorterDuffXfermode", DoNotGenerateAcw = true)]
    public class PorterDuffXfermode : Xfermode
    {
        public PorterDuffXfermode(PorterDuff.Mode mode)
        {
            Mode = mode;
        }

        public PorterDuff.Mode Mode { get; }
    }

    [Register("android/graphics/PorterDuff", DoNotGenerateAcw = true)]
    public class PorterDuff : Java.Lang.Object
    {
        [Register("android/graphics/PorterDuff$Mode", DoNotGenerateAcw = true)]
        public sealed class Mode : Java.Lang.Object
        {
            public static Mode Clear { get; } = new Mode();

            public static Mode Src { get; } = new Mode();

            public static Mode SrcIn { get; } = new Mode();

            public static Mode SrcAtop { get; } = new Mode();

            public static Mode SrcOver { get; } = new Mode();

            public static Mode Multiply { get; } = new Mode();
        }
    }

    [Register("android/graphics/ColorFilter", DoNotGenerateAcw = true)]
    public class ColorFilter : Java.Lang.Object
    {
    }

    [Register("android/graphics/PorterDuffColorFilter", DoNotGenerateAcw = true)]
    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
            Color = color;
            Mode = mode;
        }

        public Color Color { get; }

        public PorterDuff.Mode Mode { get; }
    }

    [Register("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
    public class BitmapFactory : Java.Lang.Object
    {
        /// <summary>
        /// A bitmap for the file, or null when there is none (its pixels are not read).
        /// </summary>
        public static Bitmap DecodeFile(string pathName) => File.Exists(pathName) ? Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888) : null;

        /// <summary>
        /// This stub gives a 1 by 1 bitmap for any non-empty array, ignoring the offset, and
        /// DecodeFile does the same for any existing file. Android reads the image's real size and
        /// gives null when the data cannot be decoded.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => data == null || length <= 0 ? null : Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
    }
}
