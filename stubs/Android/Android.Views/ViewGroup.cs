// Stand-in for Android.Views.ViewGroup (Mono.Android): a view holding child views, in order. Finding a
// view by id searches the whole tree below it; touches go to the children first (none while the group is not shown).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Java.Interop;

namespace Android.Views
{
    [Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public abstract class ViewGroup : View, IViewParent
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/view/ViewGroup", typeof(ViewGroup));

        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        IViewParent IViewParent.Parent => Parent;

        public int ChildCount => children.Count;

        public bool ClipChildren { get; set; } = true;

        public void SetClipChildren(bool clipChildren) => ClipChildren = clipChildren;

        bool clipToPadding = true;

        public virtual bool ClipToPadding => clipToPadding;

        public virtual void SetClipToPadding(bool clipToPadding) => this.clipToPadding = clipToPadding;

        /// <summary>
        /// DescendantFocusability starts at 0 here, which is none of the enum's members, whereas
        /// Android starts every group at BeforeDescendants.
        /// </summary>
        public DescendantFocusability DescendantFocusability { get; set; }

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public int IndexOfChild(View child) => children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());

        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            // Android reports this as Java.Lang.IllegalStateException; this stub throws
            // InvalidOperationException, so a catch written for one does not catch the other.
            if (child.Parent != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = @params;
            child.Parent = this;
            // An index past ChildCount appends the child here, while Android throws an
            // index-out-of-bounds exception; a negative index appends in both.
            if (index < 0 || index > children.Count)
                children.Add(child);
            else
                children.Insert(index, child);
            child.AttachedToWindow();
            OnViewAdded(child);
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        /// <summary>
        /// The layout params a child inflated into this group gets from its layout_* attributes.
        /// </summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(Context, attrs);

        public virtual void OnViewAdded(View child)
        {
        }

        public virtual void OnViewRemoved(View child)
        {
        }

        public virtual void RemoveView(View view)
        {
            var index = children.IndexOf(view);
            if (index >= 0)
                RemoveViewAt(index);
        }

        public virtual void RemoveViewAt(int index)
        {
            var child = children[index];
            children.RemoveAt(index);
            child.Parent = null;
            child.DetachedFromWindow();
            OnViewRemoved(child);
        }

        public virtual void RemoveAllViews()
        {
            while (children.Count > 0)
                RemoveViewAt(children.Count - 1);
        }

        public void RemoveAllViewsInLayout() => RemoveAllViews();

        /// <summary>
        /// This stub ignores the call. In Android the flag is stored and passed up to each parent,
        /// so ancestors stop intercepting the current gesture.
        /// </summary>
        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }

        internal override View FindViewTraversal(int id)
        {
            if (id == NoId)
                return null;
            if (Id == id)
                return this;
            foreach (var child in children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal override IEnumerable<View> Flatten()
        {
            yield return this;
            foreach (var child in children.ToArray())
            {
                foreach (var view in child.Flatten())
                    yield return view;
            }
        }

        /// <summary>
        /// A touch goes to the last-added visible child first (the one on top), then to this group.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            using var turn = Xamarin.Essentials.MainThread.Enter(); // the user's input comes on the main thread
            if (!IsShown)
                return false;
            if (!OnInterceptTouchEvent(e))
            {
                for (var i = children.Count - 1; i >= 0; i--)
                {
                    var child = children[i];
                    if (child.Visibility == ViewStates.Visible && child.Contains(e) && child.DispatchTouchEvent(e))
                        return true;
                }
            }
            return base.DispatchTouchEvent(e);
        }

        [Register("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source) : this(source.Width, source.Height)
            {
            }

            /// <summary>
            /// When layout_width or layout_height is missing, this stub uses WrapContent, whereas
            /// Android throws and asks for the attribute.
            /// </summary>
            public LayoutParams(Context c, IAttributeSet attrs)
                : this(Dimension(attrs, "layout_width", WrapContent), Dimension(attrs, "layout_height", WrapContent))
            {
            }

            private protected static int Dimension(IAttributeSet attrs, string name, int defaultValue)
            {
                return AppResources.Dimension(attrs?.GetAttributeValue(LayoutInflater.AndroidNamespace, name), defaultValue);
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        [Register("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams margins)
                    SetMargins(margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin);
            }

            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                var margin = Dimension(attrs, "layout_margin", 0);
                var horizontal = Dimension(attrs, "layout_marginHorizontal", margin);
                var vertical = Dimension(attrs, "layout_marginVertical", margin);
                SetMargins(
                    Dimension(attrs, "layout_marginStart", Dimension(attrs, "layout_marginLeft", horizontal)),
                    Dimension(attrs, "layout_marginTop", vertical),
                    Dimension(attrs, "layout_marginEnd", Dimension(attrs, "layout_marginRight", horizontal)),
                    Dimension(attrs, "layout_marginBottom", vertical));
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            /// <summary>
            /// MarginStart and MarginEnd only alias LeftMargin and RightMargin here; Android keeps
            /// them separately and resolves them by layout direction.
            /// </summary>
            public int MarginStart
            {
                get => LeftMargin;
                set => LeftMargin = value;
            }

            public int MarginEnd
            {
                get => RightMargin;
                set => RightMargin = value;
            }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    public enum DescendantFocusability
    {
        BeforeDescendants = 131072,
        AfterDescendants = 262144,
        BlockDescendants = 393216,
    }
}
