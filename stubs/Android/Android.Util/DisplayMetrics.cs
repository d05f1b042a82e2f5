// Stand-in for Android.Util.DisplayMetrics, TypedValue and ComplexUnitType (Mono.Android): the
// display's size and density, and dimension conversion. The host's display is a 1080 x 2340 phone
// at density 2.75 (440 dpi).
using System;
using Android.Runtime;

namespace Android.Util
{
    [Register("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// A new Android DisplayMetrics holds zeros until it is filled from a display. Here every
        /// new instance already holds the host display's values.
        /// </summary>
        public int WidthPixels { get; set; } = 1080;

        public int HeightPixels { get; set; } = 2340;

        public float Density { get; set; } = 2.75f;

        public int DensityDpi { get; set; } = 440;

        public float ScaledDensity { get; set; } = 2.75f;

        public float Xdpi { get; set; } = 440f;

        public float Ydpi { get; set; } = 440f;

        public void SetTo(DisplayMetrics o)
        {
            WidthPixels = o.WidthPixels;
            HeightPixels = o.HeightPixels;
            Density = o.Density;
            DensityDpi = o.DensityDpi;
            ScaledDensity = o.ScaledDensity;
            Xdpi = o.Xdpi;
            Ydpi = o.Ydpi;
        }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    [Register("android/util/TypedValue", DoNotGenerateAcw = true)]
    public class TypedValue : Java.Lang.Object
    {
        public int Data { get; set; }

        public int ResourceId { get; set; }

        public int Type { get; set; }

        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return value;
            }
        }
    }
}
