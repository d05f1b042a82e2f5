/*
 * Builds the screen from the view model. OnCreate wires the view model's close and info-page
 * commands to navigation once per fragment. OnViewCreated looks up the views and binds them to the
 * view model for the life of each view. State chooses between the content and the loading view,
 * while the balance, its time and the conditions text follow their view model properties.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.InfoPages;
using Lanmerio.Common.Common;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.LanmerioPay.ViewModels;

namespace Lanmerio.Android.LanmerioPay
{
    /// <summary>
    /// The pay service's cashback balance with the time it was read, and its conditions with the
    /// link to their page. Without cashback the view model shows its popup and closes the screen.
    /// </summary>
    internal class LanmerioPayFragment : BaseToolbarFragment<LanmerioPayViewModel>
    {
        public LanmerioPayFragment(Func<AndroidX.Fragment.App.Fragment, LanmerioPayViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_lanmerio_pay;

        protected override bool HasNavigationButton() => true;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Subscribed in OnCreate rather than per view, so recreating the view does not add a
            // second handler.
            ViewModel.OnCloseCommand.SafeSubscribe(_ => ParentFragmentManager.PopBackStack(), this);
            ViewModel.OpenInfoPageCommand.SafeSubscribe(NavigateTo<InfoPageFragment, InfoPageViewModel.Parameter>, this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var contentLayout = view.RequireView<View>(Resource.Id.lanmerioPayContentLayout);
            var loadingView = view.RequireView<View>(Resource.Id.lanmerioPayLoadingView);
            var balance = view.RequireView<TextView>(Resource.Id.lanmerioPayBalance);
            var balanceTimeStamp = view.RequireView<TextView>(Resource.Id.lanmerioPayBalanceTimeStamp);
            var info = view.RequireView<TextView>(Resource.Id.lanmerioPayInfo);

            // Set once; the title is not bound, so later changes to it are not shown.
            ToolbarTitle = ViewModel.Title;

            // Seeded with the current state; the binding below then keeps State in step with the
            // view model.
            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, contentLayout },
                { VisualState.InProgress, loadingView },
            };

            new EBinding
            {
                () => viewSwitch.State == ViewModel.State,
                () => balance.Text == ViewModel.Balance,
                () => balanceTimeStamp.Text == ViewModel.BalanceTimeStampPresentation,
                () => ShowInfo(info, ViewModel.LanmerioPayInfoText),
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        private static void ShowInfo(TextView info, LinkedText? text)
        {
            // Cleared first so that each change of the text replaces what was shown, and a null
            // text leaves the field empty.
            info.Text = string.Empty;
            if (text != null)
            {
                info.AddLinkedText(text);
            }
        }
    }
}
