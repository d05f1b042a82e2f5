/*
 * Shows a blocking overlay on a filter item whenever the item's view model is disabled or the
 * parent filter is waiting for a response. Init looks up the overlay, so it must run before Bind.
 * Bind stores the parent, binds the item through the base class, then re-evaluates the disabled
 * state on each change of the parent's IsWaitingForResponse. That subscription is added to the
 * caller's disposables, so it ends when they are disposed.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Products.ViewModels.Filters;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Android.Catalog.FilterItemViews
{
    // ReSharper disable once InconsistentNaming
    internal abstract class BaseFilterItemView<TElementViewModel> : BaseCustomView<TElementViewModel>
        where TElementViewModel : BaseProductFilterItemViewModel
    {
        protected View _blockView;
        protected IProductFilterObserver _parentViewModel;

        protected BaseFilterItemView(Context context) : base(context)
        {
        }

        protected BaseFilterItemView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected BaseFilterItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected BaseFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }

        protected BaseFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
            context, attrs, defStyleAttr, defStyleRes)
        {
        }

        /// <summary>
        /// When no parent has been bound, the null check falls back to false, so only
        /// ViewModel.Disabled decides.
        /// </summary>
        protected bool IsDisabled => ViewModel.Disabled || (_parentViewModel?.IsWaitingForResponse ?? false);

        protected override void Init(Context context, IAttributeSet attrs = null)
        {
            base.Init(context, attrs);

            _blockView = View.RequireView<View>(Resource.Id.filter_item_disabled_block);
        }

        public void Bind(TElementViewModel itemViewModel, IProductFilterObserver parentViewModel,
            ICollection<System.IDisposable> disposables)
        {
            // Set before the subscription below, because SetupDisabledState reads this field
            // through IsDisabled each time it fires.
            _parentViewModel = parentViewModel;
            base.Bind(itemViewModel, disposables);

            // StartWith emits the current value first, so the overlay is correct right after
            // binding instead of only after the next change.
            _parentViewModel
                .OnPropertyChanges(x => x.IsWaitingForResponse)
                .StartWith(_parentViewModel.IsWaitingForResponse)
                .Subscribe(x => { SetupDisabledState(); })
                .AddTo(disposables);
        }

        /// <summary>
        /// Subclasses can override this to update more than the overlay, and _blockView must
        /// already be set by Init.
        /// </summary>
        protected virtual void SetupDisabledState()
        {
            _blockView.Visibility = IsDisabled.ToVisibility();
        }
    }
}
