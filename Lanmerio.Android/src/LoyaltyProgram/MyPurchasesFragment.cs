/*
 * The view model owns a flat ItemsCollection: a header item holding the filters, day items and
 * purchase items. GetItemLayout turns each item into a layout id used as view type.
 * CreateViewHolder gives the purchase layout its own holder type, and OnBindItem routes each item
 * to the matching binder; the header builds a nested horizontal filter list. A click on any row
 * goes to OnItemSelected, and the view model answers with OpenPurchaseDetailsCommand, which opens
 * the details screen.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.LoyaltyProgram.ViewHolders;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.FeedItems;
using VisualState = Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.MyPurchasesViewModel.VisualState;

namespace Lanmerio.Android.LoyaltyProgram
{
    /// <summary>
    /// The loyalty history: the operation-type filters, then a row per day and the day's
    /// operations, newest first.
    /// </summary>
    internal class MyPurchasesFragment : BaseToolbarFragment<MyPurchasesViewModel>
    {
        /// <summary>
        /// Reads the optional navigation parameter from this fragment and passes it, possibly null,
        /// to the view model factory.
        /// </summary>
        public MyPurchasesFragment(Func<MyPurchasesViewModel.Parameter?, MyPurchasesViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.NavParam<MyPurchasesViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_my_purchases;

        protected override bool HasNavigationButton() => true;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Subscribed once per fragment in OnCreate, so a recreated view does not add a second
            // navigation handler.
            ViewModel.OpenPurchaseDetailsCommand.SafeSubscribe(
                p => NavigateTo<PurchaseDetailsFragment, PurchaseDetailsViewModel.Parameter>(p, add: true), this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var list = view.RequireView<RecyclerView>(Resource.Id.my_purchases_list);
            var emptyText = view.RequireView<TextView>(Resource.Id.my_purchases_empty_text);
            var progressView = view.RequireView<View>(Resource.Id.my_purchases_progress);
            var errorView = view.RequireView<View>(Resource.Id.my_purchases_error_layout);
            var errorTitle = view.RequireView<TextView>(Resource.Id.error_message);
            var errorMessage = view.RequireView<TextView>(Resource.Id.error_hint);
            var retryButton = view.RequireView<Button>(Resource.Id.retry_button);

            ToolbarTitle = ViewModel.Title;
            emptyText.Text = ViewModel.EmptyText;
            retryButton.Text = ViewModel.RetryButtonText;

            list.SetLayoutManager(new LinearLayoutManager(Context));
            // GetItemLayout's result serves as the view type, and CreateViewHolder compares its
            // layoutId argument against the same layout ids.
            list.SetAdapter(new ObservableRecyclerAdapter<FeedItemViewModel, CachingViewHolder>
            {
                DataSource = ViewModel.ItemsCollection,
                GetItemViewTypeDelegate = position => GetItemLayout(ViewModel.ItemsCollection[position]),
                CreateViewHolderDelegate = CreateViewHolder,
                BindViewHolderDelegate = OnBindItem,
                ClickCallback = (holder, item, position) => ViewModel.OnItemSelected(item),
            });

            // No Empty state here: the empty text is not part of the switch and has its own
            // visibility binding below.
            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, list },
                { VisualState.InProgress, progressView },
                { VisualState.Error, errorView },
            };

            // With only the filters header, Count is 1 and, once data is loaded in the Default
            // state, the empty text shows; a header, one day row and one purchase make Count 3 and
            // hide it.
            new EBinding
            {
                () => visibilitySwitch.SwitchState(ViewModel.State),
                () => errorTitle.Text == ViewModel.ErrorTitle,
                () => errorMessage.Text == ViewModel.ErrorMessage,
                // The list always holds the filters, so "empty" means no operation under them.
                () => emptyText.Visibility == (ViewModel.State == VisualState.Default && ViewModel.IsDataLoaded
                                               && ViewModel.ItemsCollection.Count <= 1).BoolToVisible(),
                { retryButton, nameof(retryButton.Click), () => ViewModel.RunTask(ViewModel.OnRetryClicked()) },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        private static int GetItemLayout(FeedItemViewModel item) => item switch
        {
            HeaderViewModel => Resource.Layout.my_purchases_header_item,
            DateItemViewModel => Resource.Layout.my_purchases_date_item,
            _ => Resource.Layout.purchase_item,
        };

        /// <summary>
        /// Only the purchase layout gets a PurchaseItemViewHolder; headers and day rows use the
        /// plain caching holder. The view is inflated without attaching, as RecyclerView adds it
        /// itself.
        /// </summary>
        private static CachingViewHolder CreateViewHolder(ViewGroup parent, int layoutId)
        {
            var view = LayoutInflater.From(parent.Context)!.Inflate(layoutId, parent, false)!;
            return layoutId == Resource.Layout.purchase_item
                ? new PurchaseItemViewHolder(view)
                : new CachingViewHolder(view);
        }

        /// <summary>
        /// An instance method because purchase rows need RequireContext and the header uses the
        /// fragment's Context.
        /// </summary>
        private void OnBindItem(CachingViewHolder holder, FeedItemViewModel item, int position, CompositeDisposable disposable)
        {
            switch (item)
            {
                case HeaderViewModel header:
                    OnBindHeader(holder, header, disposable);
                    break;
                case DateItemViewModel date:
                    holder.RequireCachedView<TextView>(Resource.Id.my_purchases_date_label).Text = date.Text;
                    break;
                // The cast holds because a purchase item is neither header nor day, so
                // GetItemLayout gives it the purchase layout and CreateViewHolder a
                // PurchaseItemViewHolder.
                case PurchaseItemViewModel purchase:
                    ((PurchaseItemViewHolder)holder).DoBind(RequireContext(), purchase, disposable);
                    break;
            }
        }

        /// <summary>
        /// Each bind of the header sets a new horizontal adapter over a ToList copy of the filters,
        /// so the chips show the filters as they stood at that bind; a chip click calls the clicked
        /// filter's own OnItemsSelected with the filter and its position.
        /// </summary>
        private void OnBindHeader(CachingViewHolder holder, HeaderViewModel header, CompositeDisposable disposable)
        {
            holder.RequireCachedView<TextView>(Resource.Id.my_purchases_header_title).Text = header.OperationType;

            var filters = holder.RequireCachedView<RecyclerView>(Resource.Id.my_purchases_filters_list);
            filters.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
            filters.SetAdapter(new ObservableRecyclerAdapter<FilterItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.my_purchases_filter_item,
                DataSource = header.Filters.ToList(),
                BindViewHolderDelegate = OnBindFilter,
                ClickCallback = (filterHolder, filter, position) => filter.OnItemsSelected(filter, position),
            });
        }

        /// <summary>
        /// The binding goes into the per-bind disposable, so the chip's Selected state follows
        /// IsSelected of the filter currently in this cell.
        /// </summary>
        private static void OnBindFilter(CachingViewHolder holder, FilterItemViewModel filter, int position, CompositeDisposable disposable)
        {
            var label = holder.RequireCachedView<TextView>(Resource.Id.my_purchases_filter_label);
            label.Text = filter.OperationTypeName;

            new EBinding
            {
                () => label.Selected == filter.IsSelected,
            }.AddTo(disposable);
        }
    }
}
