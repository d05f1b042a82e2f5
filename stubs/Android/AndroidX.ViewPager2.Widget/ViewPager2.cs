// Stand-in for AndroidX.ViewPager2.Widget (androidx.viewpager2): ViewPager2 shows its adapter's items as pages
// through an inner RecyclerView (its only child), so setting or notifying the adapter creates and binds a
// holder per page; CurrentItem moves between pages and tells the page change callbacks.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager2.Widget
{
    public sealed class ViewPager2 : ViewGroup
    {
        public const int OrientationHorizontal = 0;
        public const int OrientationVertical = 1;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;
        public const int OffscreenPageLimitDefault = -1;

        readonly List<OnPageChangeCallback> callbacks = new List<OnPageChangeCallback>();
        RecyclerView.Widget.RecyclerView recyclerView;
        int currentItem;

        public ViewPager2(Context context) : base(context)
        {
            Init(context);
        }

        public ViewPager2(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context);
        }

        public ViewPager2(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init(context);
        }

        void Init(Context context)
        {
            recyclerView = new RecyclerView.Widget.RecyclerView(context);
            AddView(recyclerView);
        }

        /// <summary>
        /// The bound page holders, one per adapter position (stand-in only: what a test reads).
        /// </summary>
        public IReadOnlyList<RecyclerView.Widget.RecyclerView.ViewHolder> Holders => recyclerView.Holders;

        public RecyclerView.Widget.RecyclerView.Adapter Adapter
        {
            get => recyclerView.GetAdapter();
            set
            {
                recyclerView.SetAdapter(value);
                currentItem = 0;
                if (value != null && value.ItemCount > 0)
                    Each(c => c.OnPageSelected(0));
            }
        }

        public int CurrentItem
        {
            get => currentItem;
            set => SetCurrentItem(value, true);
        }

        public int Orientation { get; set; }

        /// <summary>
        /// Stored only, and any value is accepted; the real ViewPager2 throws for a value below 1
        /// other than OffscreenPageLimitDefault.
        /// </summary>
        public int OffscreenPageLimit { get; set; } = OffscreenPageLimitDefault;

        public bool UserInputEnabled { get; set; } = true;

        /// <summary>
        /// Always idle here, since nothing scrolls; the real ViewPager2 reports dragging and
        /// settling.
        /// </summary>
        public int ScrollState => ScrollStateIdle;

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            int count = Adapter?.ItemCount ?? 0;
            if (count == 0)
                return;
            item = Math.Max(0, Math.Min(item, count - 1));
            if (item == currentItem)
                return;
            currentItem = item;
            // There is one scroll report at zero offset, then the selection; smoothScroll is
            // ignored and OnPageScrollStateChanged is never sent.
            Each(c => c.OnPageScrolled(item, 0f, 0));
            Each(c => c.OnPageSelected(item));
        }

        public void RegisterOnPageChangeCallback(OnPageChangeCallback callback)
        {
            callbacks.Add(callback);
        }

        public void UnregisterOnPageChangeCallback(OnPageChangeCallback callback)
        {
            callbacks.Remove(callback);
        }

        /// <summary>
        /// The transformer is kept but never applied, since no page is ever passed to
        /// TransformPage; the real ViewPager2 calls it as pages scroll.
        /// </summary>
        public void SetPageTransformer(IPageTransformer transformer)
        {
            PageTransformer = transformer;
        }

        internal IPageTransformer PageTransformer { get; private set; }

        void Each(Action<OnPageChangeCallback> call)
        {
            foreach (var callback in callbacks.ToList())
                call(callback);
        }

        public abstract class OnPageChangeCallback : Java.Lang.Object
        {
            public virtual void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
            {
            }

            public virtual void OnPageSelected(int position)
            {
            }

            public virtual void OnPageScrollStateChanged(int state)
            {
            }
        }

        public interface IPageTransformer : IJavaObject
        {
            void TransformPage(View page, float position);
        }
    }

    public sealed class MarginPageTransformer : Java.Lang.Object, ViewPager2.IPageTransformer
    {
        public MarginPageTransformer(int marginPx)
        {
            MarginPx = marginPx;
        }

        public int MarginPx { get; }

        public void TransformPage(View page, float position)
        {
        }
    }
}
