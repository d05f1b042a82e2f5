/*
 * Shows one row per filter of the view model and rebuilds every row whenever its filter collection
 * changes. Each row's view is chosen by the filter's view-model type. Each row is bound with a
 * disposable collection that lasts only until the next rebuild or until the view is destroyed.
 * Apply and reset clicks go to the view model's commands. Its open commands show a picker fragment
 * and then run the matching pick task with the same parameter, and its close command pops this
 * fragment off the back stack.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog.FilterItemViews;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Products.ViewModels.Filters;
using Lanmerio.Common.Extensions;
using EBind;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// The filters of a category's product list, a row per filter of its kind; a multiple-choice or
    /// single-choice row opens its picker. Apply goes back to the list, which loads with the choice.
    /// </summary>
    internal class ProductFiltersFragment : BaseToolbarFragment<ProductFiltersViewModel>
    {
        /// <summary>
        /// The base class gets a factory from the fragment to its view model. The fragment's
        /// navigation parameter is pushed into the data broker, and the token that comes back is
        /// what the view model is built from.
        /// </summary>
        public ProductFiltersFragment(Func<BrokerToken, ProductFiltersViewModel> newViewModel, IDataBroker dataBroker)
            : base(f => newViewModel(dataBroker.Push(f.RequireNavParam<ProductFiltersViewModel.Parameter>())))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_product_filters;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var container = view.RequireView<LinearLayout>(Resource.Id.filtersContainer);
            var waitingView = view.RequireView(Resource.Id.loadingView);
            var applyButton = view.RequireView<Button>(Resource.Id.applyButton);
            var resetText = view.RequireView<TextView>(Resource.Id.resetText);

            ToolbarTitle = ViewModel.Title;
            resetText.Text = ViewModel.ResetText;

            // Holds the disposables of the rows currently shown. Giving it a new value disposes
            // the previous one, so each rebuild releases the bindings of the rows it replaces.
            var rows = new SerialDisposable();
            rows.AutoDisposeOnDestroy(ViewLifecycleOwner);
            // Every change of the filter collection rebuilds all rows from scratch rather than
            // patching them; StartWithDefault gives the first build when the view is created.
            ViewModel.Filters.CollectionChangedAsObservable()
                .StartWithDefault()
                .Subscribe(_ =>
                {
                    // The new collection is installed before the old views are removed and new
                    // ones added. The old rows' bindings are therefore disposed first, and every
                    // binding made while building the rows lands in the collection that the next
                    // rebuild or the view's destruction will dispose.
                    var disposables = new CompositeDisposable();
                    rows.Disposable = disposables;
                    container.RemoveAllViews();
                    foreach (var filter in ViewModel.Filters)
                        container.AddView(Row(filter, disposables));
                })
                .AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The loading view follows IsWaitingForResponse and the apply button's text follows
            // ViewModel.ApplyText; both clicks trigger the view model's commands.
            new EBinding
            {
                () => waitingView.SetVisibility(ViewModel.IsWaitingForResponse),
                () => applyButton.Text == ViewModel.ApplyText,
                { applyButton, nameof(View.Click), ViewModel.ApplyCommand.Trigger },
                { resetText, nameof(View.Click), ViewModel.ResetCommand.Trigger }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The picker is shown first, then PickMultiCheck runs through RunTask with the very
            // same parameter object, so the picker screen and the pick task share one parameter
            // instance.
            ViewModel.OpenMultiCheckCommand.SafeSubscribe(item =>
            {
                var parameter = new ProductMultiCheckFilterViewModel.Parameter(item);
                Show<ProductFilterMulticheckFragment, ProductMultiCheckFilterViewModel.Parameter>(parameter);
                ViewModel.RunTask(ViewModel.PickMultiCheck(parameter));
            }, ViewLifecycleOwner);
            // The same order holds for a single-choice filter: the radio picker is shown, then
            // PickRadio runs with the same parameter.
            ViewModel.OpenRadioCheckCommand.SafeSubscribe(item =>
            {
                var parameter = new ProductRadioFilterViewModel.Parameter(item);
                Show<ProductFilterRadioFragment, ProductRadioFilterViewModel.Parameter>(parameter);
                ViewModel.RunTask(ViewModel.PickRadio(parameter));
            }, ViewLifecycleOwner);
            ViewModel.CloseCommand.SafeSubscribe(_ => ParentFragmentManager.PopBackStack(), ViewLifecycleOwner);
        }

        /// <summary>
        /// Chooses the row view by the filter's runtime type. Anything not matched by the first
        /// three arms is cast to ProductRangeFilterItemViewModel, and a filter of another type
        /// throws InvalidCastException at that cast.
        /// </summary>
        private View Row(BaseProductFilterItemViewModel filter, ICollection<IDisposable> disposables) => filter switch
        {
            ProductCheckFilterItemViewModel check => Bound(new CheckFilterItemView(RequireContext()), check, disposables),
            ProductMultiCheckFilterItemViewModel multiCheck => Bound(new MulticheckFilterItemView(RequireContext()), multiCheck, disposables),
            ProductRadioFilterItemViewModel radio => Bound(new RadioFilterItemView(RequireContext()), radio, disposables),
            _ => Bound(new RangeFilterItemView(RequireContext()), (ProductRangeFilterItemViewModel)filter, disposables)
        };

        /// <summary>
        /// The shared type parameter pairs each view type with its own filter view-model type at
        /// compile time; Bind also gets this screen's view model and the current rebuild's
        /// disposable collection.
        /// </summary>
        private View Bound<T>(BaseFilterItemView<T> view, T filter, ICollection<IDisposable> disposables)
            where T : BaseProductFilterItemViewModel
        {
            view.Bind(filter, ViewModel, disposables);
            return view;
        }
    }
}
