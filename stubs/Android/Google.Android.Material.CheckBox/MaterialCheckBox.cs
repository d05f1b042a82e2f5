// Stand-in for Google.Android.Material.CheckBox (Material Components): the Material-styled check box.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Google.Android.Material.CheckBox
{
    [Register("com/google/android/material/checkbox/MaterialCheckBox", DoNotGenerateAcw = true)]
    public class MaterialCheckBox : global::Android.Widget.CheckBox
    {
        /// <summary>
        /// Adds no Material theme tinting; behaves as a plain CheckBox.
        /// </summary>
        public MaterialCheckBox(Context context) : base(context)
        {
        }

        public MaterialCheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
