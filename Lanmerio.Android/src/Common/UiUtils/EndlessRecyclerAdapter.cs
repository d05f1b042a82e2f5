/*
 * EndlessRecyclerAdapter makes a list look endless once its data source has at least
 * MinItemsForEndless items. It then reports int.MaxValue items, starts the RecyclerView near the
 * middle, and maps each adapter position back to a data index by modulo before the base adapter
 * binds it. TouchListenerViewGroup is a FrameLayout that passes every dispatched touch event to
 * its registered listeners before normal dispatch, ignoring what they return.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.Common.UiUtils
{
    public class EndlessRecyclerAdapter<T> : ObservableRecyclerAdapter<T, CachingViewHolder>
    {
        /// <summary>
        /// Минимальное количество элементов в дата-сорсе для включения бесконечного скроллинга
        /// </summary>
        public int MinItemsForEndless { get; set; } = 2;

        /// <summary>
        /// Starting at the middle, 1073741823, leaves room to scroll a very long way in both
        /// directions.
        /// </summary>
        public int FirstItemAdapterPosition => EndlessEnabled
        ? int.MaxValue / 2
        : 0;

        /// <summary>
        /// A null DataSource makes the lifted comparison false, so endless mode stays off.
        /// </summary>
        bool EndlessEnabled => DataSource?.Count >= MinItemsForEndless;

        public override int ItemCount => EndlessEnabled
        ? int.MaxValue
        : DataSource?.Count ?? 0;

        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);

            // Scrolling here puts the list at the position that maps to data index 0.
            recyclerView.ScrollToPosition(FirstItemAdapterPosition);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The base adapter receives the data index, not the huge adapter position.
            var realPosition = RealPosition(position);

            base.OnBindViewHolder(holder, realPosition);
        }

        public int RealPosition(int adapterPosition)
        {
            if (!EndlessEnabled)
            {
                return adapterPosition;
            }

            // With 5 items, 1073741823 % 5 is 3, so FirstItemAdapterPosition maps to 3 − 3 = 0.
            // The position just before it gives 2 − 3 = −1, which is wrapped to 4.
            var position = adapterPosition % DataSource.Count - FirstItemAdapterPosition % DataSource.Count;
            if (position < 0)
            {
                return DataSource.Count + position;
            }

            return position;
        }
    }

    /// <summary>
    /// Registers the Java class name "helper.TouchListenerViewGroup", so layouts can refer to the
    /// view by that name.
    /// </summary>
    [global::Android.Runtime.Register("helper.TouchListenerViewGroup")]
    public class TouchListenerViewGroup : FrameLayout
    {
        /// <summary>
        /// Listeners are called in the order they were added.
        /// </summary>
        readonly List<View.IOnTouchListener> _touchListeners = new List<View.IOnTouchListener>();
        public TouchListenerViewGroup(global::Android.Content.Context context) : base(context)
        {
        }

        public TouchListenerViewGroup(global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TouchListenerViewGroup(global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public TouchListenerViewGroup(global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        /// <summary>
        /// Used by the runtime when it wraps an existing Java instance.
        /// </summary>
        protected TouchListenerViewGroup(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void AddTouchListener(View.IOnTouchListener listener)
        {
            _touchListeners.Add(listener);
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // Listener results are ignored, so normal dispatch to the children always follows.
            _touchListeners.ForEach(listener => listener.OnTouch(this, e));

            return base.DispatchTouchEvent(e);
        }

        public void RemoveTouchListener(View.IOnTouchListener listener)
        {
            _touchListeners.Remove(listener);
        }
    }
}
