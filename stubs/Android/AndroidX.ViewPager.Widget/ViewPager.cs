// Stand-in for AndroidX.ViewPager.Widget (androidx.viewpager): ViewPager and PagerAdapter. Setting the adapter,
// and its NotifyDataSetChanged, destroys the pages made before and instantiates one per position
// (InstantiateItem puts the page's view in the pager); Pages reads them. CurrentItem tells the listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    public class ViewPager : ViewGroup
    {
        readonly List<Java.Lang.Object> pages = new List<Java.Lang.Object>();
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        PagerAdapter adapter;
        int currentItem;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The page objects InstantiateItem gave, one per position (stand-in only: what a test reads).
        /// </summary>
        public IReadOnlyList<Java.Lang.Object> Pages => pages;

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.Changed -= Populate;
                    DestroyPages();
                }
                adapter = value;
                currentItem = 0;
                if (adapter != null)
                {
                    adapter.Changed += Populate;
                    Populate();
                }
            }
        }

        public int CurrentItem
        {
            get => currentItem;
            set => SetCurrentItem(value, true);
        }

        public int OffscreenPageLimit { get; set; } = 1;

        /// <summary>
        /// The index is clamped and listeners hear of the selection at once; smoothScroll is
        /// ignored and no scroll callbacks are sent, unlike the real ViewPager, which scrolls to
        /// the page.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            int count = adapter?.Count ?? 0;
            if (count == 0)
                return;
            item = Math.Max(0, Math.Min(item, count - 1));
            if (item == currentItem)
                return;
            currentItem = item;
            foreach (var listener in listeners.ToList())
                listener.OnPageSelected(item);
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public void AddOnPageChangeListener(IOnPageChangeListener listener)
        {
            listeners.Add(listener);
        }

        public void RemoveOnPageChangeListener(IOnPageChangeListener listener)
        {
            listeners.Remove(listener);
        }

        void DestroyPages()
        {
            adapter.StartUpdate(this);
            for (int i = 0; i < pages.Count; i++)
                adapter.DestroyItem(this, i, pages[i]);
            adapter.FinishUpdate(this);
            pages.Clear();
        }

        /// <summary>
        /// Every position is instantiated, after any earlier pages are destroyed, so
        /// OffscreenPageLimit and GetItemPosition are never used; the real ViewPager keeps only
        /// pages near the current item and asks GetItemPosition which pages to keep when the data
        /// changes.
        /// </summary>
        void Populate()
        {
            DestroyPages();
            adapter.StartUpdate(this);
            for (int i = 0; i < adapter.Count; i++)
                pages.Add(adapter.InstantiateItem(this, i));
            adapter.FinishUpdate(this);
            if (currentItem >= adapter.Count)
                currentItem = Math.Max(0, adapter.Count - 1);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrollStateChanged(int state);

            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);

            void OnPageSelected(int position);
        }
    }

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        protected PagerAdapter()
        {
        }

        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal event Action Changed;

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            throw new NotSupportedException("Required method instantiateItem was not overridden");
        }

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            throw new NotSupportedException("Required method destroyItem was not overridden");
        }

        public virtual void StartUpdate(ViewGroup container)
        {
        }

        public virtual void FinishUpdate(ViewGroup container)
        {
        }

        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;

        public void NotifyDataSetChanged()
        {
            Changed?.Invoke();
        }
    }
}
