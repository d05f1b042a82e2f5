// Stand-in for AndroidX.CardView.Widget.CardView (androidx.cardview): a frame with rounded corners and elevation,
// kept as settings.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Content.Res;
using Android.Widget;

namespace AndroidX.CardView.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }

        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected CardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Radius and CardElevation are only stored in this stub, whereas AndroidX CardView redraws
        /// its background and shadow from them.
        /// </summary>
        public float Radius { get; set; }

        public float CardElevation { get; set; }

        public ColorStateList CardBackgroundColor { get; set; }

        public void SetCardBackgroundColor(int color) => CardBackgroundColor = ColorStateList.ValueOf(new Android.Graphics.Color(color));
    }
}
