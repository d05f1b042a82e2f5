// Stand-in for Google.Android.Material.Button (Material Components): MaterialButton, a button that
// can be made checkable; it keeps its checked state only while it is checkable.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;

namespace Google.Android.Material.Button
{
    [Register("com/google/android/material/button/MaterialButton", DoNotGenerateAcw = true)]
    public class MaterialButton : AppCompatButton
    {
        bool isChecked;

        public MaterialButton(Context context) : base(context)
        {
        }

        public MaterialButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Checkable { get; set; }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (Checkable)
                    isChecked = value;
            }
        }
    }
}
