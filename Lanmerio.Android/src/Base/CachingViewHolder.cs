/*
 * Gives a recycler view holder a per-holder cache of child views keyed by resource id, so repeated
 * binds of the same row reuse earlier lookups instead of searching the item view tree again.
 */
using System.Collections.Generic;
using System;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// A view holder that looks each child view up once and keeps it.
    /// </summary>
    public class CachingViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Keyed by view id; a null result is stored too, so an id that was not found is not
        /// searched for again.
        /// </summary>
        private readonly Dictionary<int, View?> _views = new Dictionary<int, View?>();

        public CachingViewHolder(View itemView) : base(itemView)
        {
        }

        public CachingViewHolder(System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public View? FindCachedView(int id) => FindCachedView<View>(id);

        public T? FindCachedView<T>(int id) where T : View
        {
            if (!_views.TryGetValue(id, out var view))
            {
                view = ItemView.FindViewById<View>(id);
                _views[id] = view;
            }

            // The cached view is cast with as, so asking for the wrong T gives null rather than an
            // exception.
            return view as T;
        }
    }
}
