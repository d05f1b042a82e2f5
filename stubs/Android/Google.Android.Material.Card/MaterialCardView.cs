// Stand-in for Google.Android.Material.Card (Material Components): MaterialCardView, a CardView
// with a stroke.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using AndroidX.CardView.Widget;

namespace Google.Android.Material.Card
{
    [Register("com/google/android/material/card/MaterialCardView", DoNotGenerateAcw = true)]
    public class MaterialCardView : CardView
    {
        public MaterialCardView(Context context) : base(context)
        {
        }

        public MaterialCardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ColorStateList StrokeColorStateList { get; private set; }

        public void SetStrokeColor(ColorStateList strokeColor)
        {
            // Only stored here; Material also redraws the card's stroke in that color.
            StrokeColorStateList = strokeColor;
        }
    }
}
