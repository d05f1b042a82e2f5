/*
 * A base for LinearLayout views that inflate their layout into themselves, may read styled XML
 * attributes, and later bind to an ElementViewModel. The constructors that take a Context run
 * DoInit, which inflates LayoutId, loads attributes when both attrs and AttributeIds are set, and
 * then calls Init unless the view is in edit mode. Each Bind overload stores the view model and a
 * disposables collection before it calls DoBind, so DoBind can rely on both being set.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Lanmerio.Common.Base;
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;

namespace Lanmerio.Android.Base
{
    public abstract class BaseCustomView<TElementViewModel> : LinearLayout where TElementViewModel : ElementViewModel
    {
        abstract protected int LayoutId { get; }

        /// <summary>
        /// This JNI-handle constructor skips DoInit, so nothing is inflated and View stays null.
        /// </summary>
        protected BaseCustomView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public BaseCustomView(Context context)
            : base(context)
        {
            DoInit(context);
        }

        public BaseCustomView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            DoInit(context, attrs);
        }

        public BaseCustomView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            DoInit(context, attrs);
        }

        public BaseCustomView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            DoInit(context, attrs);
        }

        protected TElementViewModel ViewModel { get; private set; }

        protected ICollection<IDisposable> Disposables { get; private set; }

        protected Fragment ParentFragment { get; private set; }

        protected View View { get; private set; }

        private void DoInit(Context context, IAttributeSet attrs = null)
        {
            // With this view as the root, the inflated layout is attached here. LayoutId is read
            // during base construction, so an override must not depend on values assigned in the
            // subclass constructor body.
            View = View.Inflate(context, LayoutId, this);
            if (attrs != null && AttributeIds != null)
            {
                TypedArray attributes = context.ObtainStyledAttributes(attrs, AttributeIds, 0, 0);
                LoadAttributes(attributes);
                // Recycle hands the TypedArray back, so LoadAttributes must copy any values it
                // needs before it returns.
                attributes.Recycle();
            }

            if (!IsInEditMode)
            {
                Init(context, attrs);
            }
        }

        protected virtual void Init(Context context, IAttributeSet attrs = null) { }
        protected virtual int[] AttributeIds => null;
        protected virtual void LoadAttributes(TypedArray attributes) { }
        protected abstract void DoBind();

        public virtual void Bind(TElementViewModel viewModel, ILifecycleOwner lifecycleOwner)
        {
            ViewModel = viewModel;
            Disposables = new CompositeDisposable();
            // This overload creates its own CompositeDisposable and passes it, with the lifecycle
            // owner, to AutoDisposeAllOnDestroy.
            Disposables.AutoDisposeAllOnDestroy(lifecycleOwner);
            DoBind();
        }

        /// <summary>
        /// The caller supplies the collection and owns it, and this method ties it to no lifecycle.
        /// </summary>
        public virtual void Bind(TElementViewModel viewModel, ICollection<IDisposable> disposables)
        {
            ViewModel = viewModel;
            Disposables = disposables;
            DoBind();
        }

        public void SetParentFragment(Fragment parent)
        {
            ParentFragment = parent;
        }
    }
}
