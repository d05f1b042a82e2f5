/*
 * Lists tutorials, each row with a title and an optional banner, using the same state-switched
 * loading, error and content views as the info page list. A tapped row goes to the view model,
 * which emits a web screen parameter through its command. This screen then navigates to the web
 * fragment with that parameter. The view model comes from a factory that receives the fragment.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.InfoPages.DTO;
using EBind;

namespace Lanmerio.Android.InfoPages
{
    /// <summary>
    /// Lists the tutorials; a tapped one opens in the web screen, as its page or its own text.
    /// </summary>
    internal class TutorialsIntermediateFragment : BaseToolbarFragment<TutorialsIntermediateViewModel>
    {
        public TutorialsIntermediateFragment(Func<AndroidX.Fragment.App.Fragment, TutorialsIntermediateViewModel> newViewModel)
            : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_tutorials_intermediate;

        protected override bool HasNavigationButton() => true;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The method group is the handler, so each parameter the command emits becomes a
            // navigation to the web screen.
            ViewModel.OpenTutorialCommand.SafeSubscribe(NavigateTo<WebFragment, WebViewModel.Parameter>, this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var tutorialsView = view.FindViewById<RecyclerView>(Resource.Id.tutorialsRecyclerView)!;
            var loadingView = view.FindViewById(Resource.Id.loadingView)!;
            var errorView = view.FindViewById(Resource.Id.errorView)!;
            var errorMessage = view.FindViewById<TextView>(Resource.Id.error_message)!;
            var errorHint = view.FindViewById<TextView>(Resource.Id.error_hint)!;
            var retryButton = view.FindViewById<Button>(Resource.Id.retry_button)!;

            ToolbarTitle = ViewModel.Title;
            // Set once: unlike the error texts bound below, the button text does not follow later
            // changes in the view model.
            retryButton.Text = ViewModel.ErrorButtonText;

            tutorialsView.SetAdapter(new ObservableRecyclerAdapter<TutorialDto, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_tutorial,
                DataSource = ViewModel.Tutorials,
                BindViewHolderDelegate = (holder, tutorial, position, disposable) =>
                {
                    holder.FindCachedView<TextView>(Resource.Id.title)!.Text = tutorial.Title;
                    var banner = holder.FindCachedView<ImageView>(Resource.Id.image)!;
                    // Visibility is set on every bind, so a row whose banner url is null, empty or
                    // whitespace has its banner hidden, whatever the row showed before.
                    banner.Visibility = (!string.IsNullOrWhiteSpace(tutorial.BannerUrl)).ToVisibility();
                    // Called on every bind with the tutorial's url, even when the banner is
                    // hidden.
                    banner.FromUrl(tutorial.BannerUrl);
                },
                ClickCallback = (holder, tutorial, position) => ViewModel.OnTutorialClick(tutorial)
            });

            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Loading, loadingView },
                { VisualState.Content, tutorialsView },
                { VisualState.Error, errorView }
            };

            // Disposed when the view's lifecycle owner is destroyed, so these bindings stop with
            // the view and are built again on the next OnViewCreated.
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
