/*
 * A LinearLayoutManager with a mutable IsScrollable switch. While the switch is false, both scroll
 * checks return false whatever the orientation.
 */
using System;
using Android.Content;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Register gives the class this Java-side name, so Java code and the runtime can refer to it.
    /// </summary>
    [Register("Lanmerio.Android.Base.CustomLinearLayoutManager")]
    public sealed class CustomLinearLayoutManager : LinearLayoutManager
    {
        public CustomLinearLayoutManager(Context context)
            : base(context)
        {
        }

        public CustomLinearLayoutManager(
            IntPtr javaReference,
            JniHandleOwnership transfer
        )
            : base(
                  javaReference,
                  transfer
            )
        {
        }

        public CustomLinearLayoutManager(
            Context context,
            int orientation,
            bool reverseLayout
        )
            : base(
                  context,
                  orientation,
                  reverseLayout
            )
        {
        }

        public CustomLinearLayoutManager(
            Context context,
            global::Android.Util.IAttributeSet attrs,
            int defStyleAttr,
            int defStyleRes
        )
            : base(
                  context,
                  attrs,
                  defStyleAttr,
                  defStyleRes
            )
        {
        }

        /// <summary>
        /// This defaults to false, so a new instance does not scroll until a caller sets it to
        /// true.
        /// </summary>
        public bool IsScrollable { get; set; }

        public override bool CanScrollHorizontally()
        {
            // IsScrollable is checked first, so the base check is skipped whenever scrolling is
            // disabled.
            return IsScrollable && base.CanScrollHorizontally();
        }

        public override bool CanScrollVertically()
        {
            return IsScrollable && base.CanScrollVertically();
        }
    }
}
