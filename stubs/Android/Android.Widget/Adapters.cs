// Stand-in for Android.Widget's adapters and adapter views (Mono.Android): BaseAdapter(<T>),
// ArrayAdapter(<T>), AdapterView, ListView, Spinner. Setting an adapter, or its NotifyDataSetChanged,
// makes the view build a child for each item through GetView; a spinner's selection raises
// ItemSelected; PerformItemClick plays a tap on an item.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Interop;

namespace Android.Widget
{
    [Register("android/widget/Adapter", DoNotGenerateAcw = true)]
    public interface IAdapter : IJavaObject
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);

        void RegisterDataSetObserver(DataSetObserver observer);

        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    [Register("android/widget/ListAdapter", DoNotGenerateAcw = true)]
    public interface IListAdapter : IAdapter
    {
    }

    [Register("android/widget/SpinnerAdapter", DoNotGenerateAcw = true)]
    public interface ISpinnerAdapter : IAdapter
    {
    }

    [Register("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<DataSetObserver> observers = new List<DataSetObserver>();

        protected BaseAdapter()
        {
        }

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public virtual bool HasStableIds => false;

        public virtual bool IsEmpty => Count == 0;

        public void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);

        public void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);

        public virtual void NotifyDataSetChanged()
        {
            foreach (var observer in observers.ToArray())
                observer.OnChanged();
        }

        public virtual void NotifyDataSetInvalidated()
        {
            foreach (var observer in observers.ToArray())
                observer.OnInvalidated();
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        /// <summary>
        /// The item as a Java object: itself when it is one, else wrapped.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            var item = this[position];
            return item as Java.Lang.Object ?? (item == null ? null : new ItemWrapper(item));
        }
    }

    /// <summary>
    /// A managed item handed out where Android wants a Java object.
    /// </summary>
    sealed class ItemWrapper : Java.Lang.Object
    {
        internal ItemWrapper(object item)
        {
            Item = item;
        }

        public object Item { get; }

        public override string ToString() => Item?.ToString();
    }

    [Register("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
    public class ArrayAdapter : BaseAdapter
    {
        readonly List<object> items;
        readonly int resource;
        readonly int textViewResourceId;

        public ArrayAdapter(Context context, int resource) : this(context, resource, 0, new List<object>())
        {
        }

        public ArrayAdapter(Context context, int resource, System.Collections.IList objects) : this(context, resource, 0, objects)
        {
        }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, System.Collections.IList objects)
        {
            Context = context;
            this.resource = resource;
            this.textViewResourceId = textViewResourceId;
            items = new List<object>();
            foreach (var item in objects)
                items.Add(item);
        }

        public Context Context { get; }

        public int DropDownViewResource { get; private set; }

        public override int Count => items.Count;

        public override Java.Lang.Object GetItem(int position)
        {
            var item = items[position];
            return item as Java.Lang.Object ?? (item == null ? null : new ItemWrapper(item));
        }

        private protected object ItemAt(int position) => items[position];

        public override long GetItemId(int position) => position;

        public void Add(object item)
        {
            items.Add(item);
            NotifyDataSetChanged();
        }

        public void Clear()
        {
            items.Clear();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Only recorded: ArrayAdapter does not override GetDropDownView, so drop-down rows use the
        /// main row layout; Android inflates this resource for them.
        /// </summary>
        public void SetDropDownViewResource(int resource) => DropDownViewResource = resource;

        /// <summary>
        /// The row layout inflated, with the item's text in its TextView (the one of the given id,
        /// or the row itself).
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(Context).Inflate(resource, parent, false);
            // When no id is given and the row is not a TextView, the text is left unset and no
            // error is raised; Android's ArrayAdapter throws an IllegalStateException there.
            var textView = textViewResourceId == 0 ? view as TextView : view.FindViewById<TextView>(textViewResourceId);
            if (textView != null)
                textView.Text = items[position]?.ToString();
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource) : base(context, resource)
        {
        }

        public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, 0, new List<T>(objects))
        {
        }

        public ArrayAdapter(Context context, int resource, T[] objects) : base(context, resource, 0, objects)
        {
        }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, new List<T>(objects))
        {
        }

        public T this[int position] => (T)ItemAt(position);
    }

    [Register("android/widget/AdapterView", DoNotGenerateAcw = true)]
    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public event EventHandler<NothingSelectedEventArgs> NothingSelected;

        public int Count => RawAdapter?.Count ?? 0;

        private protected abstract IAdapter RawAdapter { get; }

        /// <summary>
        /// A tap on the item at that position.
        /// </summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null)
                return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public bool PerformItemLongClick(View view, int position, long id)
        {
            if (ItemLongClick == null)
                return false;
            var args = new ItemLongClickEventArgs(true, this, view, position, id);
            ItemLongClick(this, args);
            return args.Handled;
        }

        private protected void RaiseItemSelected(int position)
        {
            if (position == InvalidPosition)
                NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
            else
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(position), position, RawAdapter?.GetItemId(position) ?? position));
        }

        /// <summary>
        /// Builds a child for each of the adapter's items (the stand-in has no scrolling window).
        /// </summary>
        private protected void Populate()
        {
            RemoveAllViews();
            var adapter = RawAdapter;
            if (adapter == null)
                return;
            for (var i = 0; i < adapter.Count; i++)
            {
                // Every item's view is built at once with no convertView, so it is never reused,
                // unlike Android, which builds only visible rows and recycles them.
                var child = adapter.GetView(i, null, this);
                if (child != null)
                {
                    (child.Parent as ViewGroup)?.RemoveView(child);
                    AddView(child);
                }
            }
        }

        private protected sealed class PopulatingObserver : DataSetObserver
        {
            readonly AdapterView view;

            internal PopulatingObserver(AdapterView view)
            {
                this.view = view;
            }

            public override void OnChanged() => view.OnDataChanged();

            public override void OnInvalidated() => view.OnDataChanged();
        }

        private protected virtual void OnDataChanged() => Populate();

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }

        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
            {
            }
        }

        public class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent)
            {
                Parent = parent;
            }

            public AdapterView Parent { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        T adapter;
        DataSetObserver observer;

        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private protected override IAdapter RawAdapter => adapter;

        public virtual T Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null && observer != null)
                    adapter.UnregisterDataSetObserver(observer);
                adapter = value;
                if (adapter != null)
                    adapter.RegisterDataSetObserver(observer ??= new PopulatingObserver(this));
                OnDataChanged();
            }
        }
    }

    [Register("android/widget/ListView", DoNotGenerateAcw = true)]
    public class ListView : AdapterView<IListAdapter>
    {
        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int DividerHeight { get; set; }
    }

    /// <summary>
    /// A spinner shows its selected item; SetSelection (or a test) changes it and raises ItemSelected.
    /// </summary>
    [Register("android/widget/Spinner", DoNotGenerateAcw = true)]
    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        int selected = InvalidPosition;

        public Spinner(Context context) : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Settable here (as SetSelection) so that a two-way binding can write the position back.
        /// </summary>
        public int SelectedItemPosition
        {
            get => selected;
            set => SetSelection(value);
        }

        public Java.Lang.Object SelectedItem => selected == InvalidPosition ? null : Adapter?.GetItem(selected);

        public long SelectedItemId => selected == InvalidPosition ? long.MinValue : Adapter?.GetItemId(selected) ?? long.MinValue;

        public void SetSelection(int position) => SetSelection(position, false);

        public void SetSelection(int position, bool animate)
        {
            // Out-of-range positions, including InvalidPosition, are ignored, so SetSelection can
            // never clear the selection.
            if (position < 0 || position >= Count || position == selected)
                return;
            selected = position;
            RaiseItemSelected(position);
        }

        private protected override void OnDataChanged()
        {
            Populate();
            if (Count == 0)
            {
                if (selected != InvalidPosition)
                {
                    selected = InvalidPosition;
                    RaiseItemSelected(InvalidPosition);
                }
            }
            else if (selected == InvalidPosition || selected >= Count)
            {
                // ItemSelected is raised synchronously, from inside the Adapter setter or
                // NotifyDataSetChanged; Android raises it later, after layout.
                selected = 0;
                RaiseItemSelected(0);
            }
        }
    }

    [Register("android/widget/ProgressBar", DoNotGenerateAcw = true)]
    public class ProgressBar : View
    {
        int progress;

        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int Max { get; set; } = 100;

        public int Min { get; set; }

        public bool Indeterminate { get; set; }

        public int Progress
        {
            get => progress;
            set
            {
                // Indeterminate is not checked, so progress still changes and the event still
                // fires; Android ignores progress changes while the bar is indeterminate.
                value = Math.Max(Min, Math.Min(Max, value));
                if (progress == value)
                    return;
                progress = value;
                OnProgressChanged(value);
            }
        }

        public void SetProgress(int progress, bool animate) => Progress = progress;

        private protected virtual void OnProgressChanged(int progress)
        {
        }
    }

    [Register("android/widget/SeekBar", DoNotGenerateAcw = true)]
    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        private protected override void OnProgressChanged(int progress)
        {
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, progress, false));
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }

            public int Progress { get; }

            public bool FromUser { get; }
        }
    }

    [Register("android/widget/RatingBar", DoNotGenerateAcw = true)]
    public class RatingBar : ProgressBar
    {
        float rating;

        public RatingBar(Context context) : base(context)
        {
        }

        public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected RatingBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int NumStars { get; set; } = 5;

        public float Rating
        {
            get => rating;
            set
            {
                // Rating is kept apart from Progress and Max and is not rounded to a step. Android
                // derives the rating from progress and snaps it to StepSize, which defaults to
                // 0.5: a value of 3.3 stays 3.3 here, where Android would give 3.5.
                value = Math.Max(0, Math.Min(NumStars, value));
                if (rating == value)
                    return;
                rating = value;
                RatingBarChange?.Invoke(this, new RatingBarChangeEventArgs(this, value, false));
            }
        }

        public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;

        public class RatingBarChangeEventArgs : EventArgs
        {
            public RatingBarChangeEventArgs(RatingBar ratingBar, float rating, bool fromUser)
            {
                RatingBar = ratingBar;
                Rating = rating;
                FromUser = fromUser;
            }

            public RatingBar RatingBar { get; }

            public float Rating { get; }

            public bool FromUser { get; }
        }
    }
}
