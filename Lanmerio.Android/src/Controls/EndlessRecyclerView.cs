using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;

namespace Lanmerio.Android.Controls
{
    /// <summary>
    /// The list the layouts name for rows that may come from an endless adapter; such an adapter
    /// moves the list to its first real item itself when attached.
    /// </summary>
    public class EndlessRecyclerView : RecyclerView
    {
        public EndlessRecyclerView(Context context) : base(context)
        {
        }

        public EndlessRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public EndlessRecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected EndlessRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
