// Stand-in for Google.Android.Material.Chip (Material Components): Chip, a checkable compact element.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Google.Android.Material.Chip
{
    [Register("com/google/android/material/chip/Chip", DoNotGenerateAcw = true)]
    public class Chip : global::Android.Widget.CheckBox
    {
        public Chip(Context context) : base(context)
        {
        }

        public Chip(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
