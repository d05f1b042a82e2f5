using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;

namespace Lanmerio.Android.Controls
{
    /// <summary>
    /// A list that fades only at its bottom edge, hinting that more rows follow; the top edge
    /// stays sharp.
    /// </summary>
    public class BottomFadeEdgeRecyclerView : RecyclerView
    {
        public BottomFadeEdgeRecyclerView(Context context) : base(context)
        {
        }

        public BottomFadeEdgeRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public BottomFadeEdgeRecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected BottomFadeEdgeRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override float TopFadingEdgeStrength => 0f;
    }
}
