/*
 * Shows the promotions list with loading, empty and error states. A row tap goes to the view
 * model, which answers with one of two commands: open the promotion's details screen, or resolve a
 * deeplink through the injected deeplink manager. Both commands are subscribed in OnCreate for the
 * fragment's life. The list, the state switch and the error texts are bound per view and released
 * with it.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Deeplinks;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Common;
using Lanmerio.Common.Promotions;
using EBind;

namespace Lanmerio.Android.Promotions
{
    /// <summary>
    /// The "sales and news" list: one row per promotion with its picture, title and text; a tap
    /// opens the promotion, or the section its deeplink names.
    /// </summary>
    internal class SalesAndNewsFragment : BaseToolbarFragment<SalesAndNewsViewModel>
    {
        /// <summary>
        /// Resolves the deeplinks rows lead to, receiving this fragment along with each link.
        /// </summary>
        private readonly IDeeplinkManager _deeplinkManager;

        public SalesAndNewsFragment(Func<AndroidX.Fragment.App.Fragment, SalesAndNewsViewModel> newViewModel, IDeeplinkManager deeplinkManager)
            : base(newViewModel)
        {
            _deeplinkManager = deeplinkManager;
        }

        protected override int LayoutId => Resource.Layout.fragment_sales_and_news;

        protected override bool HasNavigationButton() => true;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ViewModel.OpenPromotionDetailsCommand.SafeSubscribe(NavigateTo<PromotionFragment, PromotionViewModel.Parameter>, this);
            // ResolveDeeplink returns a task, which ViewModel.RunTask runs.
            ViewModel.OpenDeeplinkCommand.SafeSubscribe(link => ViewModel.RunTask(_deeplinkManager.ResolveDeeplink(this, link)), this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var itemsView = view.FindViewById<RecyclerView>(Resource.Id.salesAndNewsRecyclerView)!;
            var loadingView = view.FindViewById(Resource.Id.loadingView)!;
            var emptyView = view.FindViewById<TextView>(Resource.Id.emptyText)!;
            var errorView = view.FindViewById(Resource.Id.errorView)!;
            var errorMessage = view.FindViewById<TextView>(Resource.Id.error_message)!;
            var errorHint = view.FindViewById<TextView>(Resource.Id.error_hint)!;
            var retryButton = view.FindViewById<Button>(Resource.Id.retry_button)!;

            ToolbarTitle = ViewModel.Title;
            // Fixed texts are set once; only the error texts below are bound.
            emptyView.Text = ViewModel.EmptyText;
            retryButton.Text = ViewModel.ErrorButtonText;

            // Rows bind in OnBindItem and report taps with the row's item; what a tap opens is up
            // to the view model.
            itemsView.SetAdapter(new ObservableRecyclerAdapter<SalesAndNewsItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_sales_and_news,
                DataSource = ViewModel.Items,
                BindViewHolderDelegate = OnBindItem,
                ClickCallback = (holder, item, position) => ViewModel.OnItemClicked(item)
            });

            // Maps each state to its view, starting from the current State; the binding below
            // switches it when State changes.
            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Loading, loadingView },
                { VisualState.Content, itemsView },
                { VisualState.Empty, emptyView },
                { VisualState.Error, errorView }
            };

            new EBinding
            {
                () => visibilitySwitch.SwitchState(ViewModel.State),
                () => errorMessage.Text == ViewModel.ErrorTitle,
                () => errorHint.Text == ViewModel.ErrorMessage,
                { retryButton, nameof(retryButton.Click), ViewModel.OnRetry }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// Static, as it reads only the item: the image from ImageUrl, then the name and
        /// description texts.
        /// </summary>
        private static void OnBindItem(CachingViewHolder holder, SalesAndNewsItemViewModel item, int position, System.Reactive.Disposables.CompositeDisposable disposable)
        {
            holder.FindCachedView<ImageView>(Resource.Id.image)!.FromUrl(item.ImageUrl);
            holder.FindCachedView<TextView>(Resource.Id.title)!.Text = item.Name;
            holder.FindCachedView<TextView>(Resource.Id.description)!.Text = item.Description;
        }
    }
}
