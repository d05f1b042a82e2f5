/*
 * Base for the search filter rows: it keeps the parent SearchFiltersViewModel next to the row's
 * own view model and covers the row with a block view while the row is disabled. Callers use one
 * of the two public Bind overloads. Each stores the parent, runs the inherited item binding and
 * then watches the parent's IsWaitingForResponse. A row counts as disabled when its own Disabled
 * flag is set or the parent is waiting for a response.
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
using Lanmerio.Common.Ecom.Search;
using Lanmerio.Common.Ecom.Search.FilterViewModels;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Android.Catalog.Search.FilterItemViews
{
    public abstract class BaseFilterItemView<TElementViewModel> : BaseCustomView<TElementViewModel>
        where TElementViewModel : BaseFilterItemViewModel
    {
        private View _blockView;

        /// <summary>
        /// Set by Bind and null until then. IsDisabled treats a null parent as not waiting.
        /// </summary>
        protected SearchFiltersViewModel _parentViewModel;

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

        protected bool IsDisabled => ViewModel.Disabled || (_parentViewModel?.IsWaitingForResponse ?? false);


        protected override void Init(Context context, IAttributeSet attrs = null)
        {
            base.Init(context, attrs);

            // Every subclass layout must contain a view with id disable_view.
            _blockView = View.RequireView<View>(Resource.Id.disable_view);
        }

        /// <summary>
        /// As below, with bindings that end when the lifecycle owner is destroyed.
        /// </summary>
        public void Bind(TElementViewModel itemViewModel, SearchFiltersViewModel parentViewModel, AndroidX.Lifecycle.ILifecycleOwner lifecycleOwner)
        {
            var disposables = new System.Reactive.Disposables.CompositeDisposable();
            disposables.AutoDisposeOnDestroy(lifecycleOwner);
            Bind(itemViewModel, parentViewModel, disposables);
        }

        public void Bind(TElementViewModel itemViewModel, SearchFiltersViewModel parentViewModel,
            ICollection<IDisposable> disposables)
        {
            // Stored before the item binding runs, because subclass binding code reads it. The
            // check row indexes into its Filters to choose its margins.
            _parentViewModel = parentViewModel;

            Bind(itemViewModel, disposables);
            // StartWith replays the current flag, so the block view is correct at bind time and
            // not only after the first change.
            _parentViewModel.OnPropertyChanges(it => it.IsWaitingForResponse)
                .StartWith(_parentViewModel.IsWaitingForResponse)
                .Subscribe(x => { SetupDisabledState(); })
                .AddTo(disposables);
        }

        /// <summary>
        /// Only the parent's waiting flag is observed here, so subclasses call this again when
        /// their filter changes to pick up the row's own Disabled flag.
        /// </summary>
        protected virtual void SetupDisabledState()
        {
            _blockView.Visibility = IsDisabled.ToVisibility();
        }
    }
}
