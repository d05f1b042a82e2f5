// Stand-in for Google.Android.Material.RadioButton (Material Components): the Material-styled radio
// button.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Google.Android.Material.RadioButton
{
    [Register("com/google/android/material/radiobutton/MaterialRadioButton", DoNotGenerateAcw = true)]
    public class MaterialRadioButton : global::Android.Widget.RadioButton
    {
        /// <summary>
        /// Adds no Material theme tinting; behaves as a plain RadioButton.
        /// </summary>
        public MaterialRadioButton(Context context) : base(context)
        {
        }

        public MaterialRadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
