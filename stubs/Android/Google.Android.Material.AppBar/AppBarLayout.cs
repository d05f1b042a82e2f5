// Stand-in for Google.Android.Material.AppBar (Material Components): AppBarLayout and its offset
// listeners, told of the offset when the bar is expanded or collapsed.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.AppBar
{
    [Register("com/google/android/material/appbar/AppBarLayout", DoNotGenerateAcw = true)]
    public class AppBarLayout : LinearLayout
    {
        readonly List<IOnOffsetChangedListener> listeners = new List<IOnOffsetChangedListener>();

        public AppBarLayout(Context context) : base(context)
        {
        }

        public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Settable here; the real AppBarLayout computes it from its children.
        /// </summary>
        public int TotalScrollRange { get; set; }

        public void AddOnOffsetChangedListener(IOnOffsetChangedListener listener)
        {
            if (listener != null && !listeners.Contains(listener))
                listeners.Add(listener);
        }

        public void RemoveOnOffsetChangedListener(IOnOffsetChangedListener listener)
        {
            listeners.Remove(listener);
        }

        /// <summary>
        /// Expanding gives the listeners offset 0; collapsing gives -TotalScrollRange.
        /// </summary>
        public void SetExpanded(bool expanded)
        {
            int offset = expanded ? 0 : -TotalScrollRange;
            foreach (var listener in listeners.ToArray())
                listener.OnOffsetChanged(this, offset);
        }

        [Register("com/google/android/material/appbar/AppBarLayout$OnOffsetChangedListener", "", "")]
        public interface IOnOffsetChangedListener : IJavaObject
        {
            void OnOffsetChanged(AppBarLayout appBarLayout, int verticalOffset);
        }
    }
}
