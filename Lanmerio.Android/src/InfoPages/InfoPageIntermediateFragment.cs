/*
 * Lists info pages in a recycler view fed by the view model's Pages collection, with loading,
 * error and content views switched by state. Each row shows a page title and reports taps to the
 * view model. The view model answers through a command that opens the chosen page's screen. That
 * command is subscribed in OnCreate with the fragment as owner, while the view bindings are tied
 * to the view's lifecycle.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.InfoPages.DTO;
using EBind;

namespace Lanmerio.Android.InfoPages
{
    /// <summary>
    /// Lists the info pages named by the parameter's slugs; a tapped row goes to the view model.
    /// </summary>
    internal class InfoPageIntermediateFragment : BaseToolbarFragment<InfoPageIntermediateViewModel>
    {
        public InfoPageIntermediateFragment(Func<InfoPageIntermediateViewModel.Parameter, InfoPageIntermediateViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<InfoPageIntermediateViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_info_page_intermediate;

        protected override bool HasNavigationButton() => true;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Subscribed with the fragment as owner, unlike the view bindings below, which are
            // tied to the view's lifecycle. Each parameter the command emits becomes a navigation
            // to the info page screen.
            ViewModel.OpenInfoPageCommand.SafeSubscribe(NavigateTo<InfoPageFragment, InfoPageViewModel.Parameter>, this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var pagesView = view.FindViewById<RecyclerView>(Resource.Id.pagesRecyclerView);
            var loadingView = view.FindViewById(Resource.Id.loadingView);
            var errorView = view.FindViewById(Resource.Id.errorView);
            var errorMessage = view.FindViewById<TextView>(Resource.Id.error_message);
            var errorHint = view.FindViewById<TextView>(Resource.Id.error_hint);
            var retryButton = view.FindViewById<Button>(Resource.Id.retry_button);

            ToolbarTitle = ViewModel.Title;
            // Set once: unlike the error texts bound below, the button text does not follow later
            // changes in the view model.
            retryButton.Text = ViewModel.ErrorButtonText;

            // Each row is built from the item layout and bound by setting its title from the page.
            // The position and disposable arguments are not used.
            pagesView.SetAdapter(new ObservableRecyclerAdapter<InfoResponseDto, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_info_page,
                DataSource = ViewModel.Pages,
                BindViewHolderDelegate = (holder, page, position, disposable) =>
                    holder.FindCachedView<TextView>(Resource.Id.title).Text = page.Title,
                ClickCallback = (holder, page, position) => ViewModel.OnPageClick(page)
            });

            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Loading, loadingView },
                { VisualState.Content, pagesView },
                { VisualState.Error, errorView }
            };

            // The error texts and the visible view follow the view model. Retry clicks call
            // RetryClick. All of these are disposed when the view's lifecycle owner is destroyed.
            new EBinding
            {
                { () => errorMessage.Text == ViewModel.ErrorTitle },
                { () => errorHint.Text == ViewModel.ErrorMessage },
                { () => visibilitySwitch.SwitchState(ViewModel.State) },
                { retryButton, nameof(retryButton.Click), ViewModel.RetryClick }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
