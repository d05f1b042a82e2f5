/*
 * Shows the first page inside the rollout dialog: a question and two buttons whose clicks go
 * straight to the view model. The view model answers through commands that navigate to sign-up, to
 * the plastic card sheet, to authorization or to the final success dialog. While its view lives,
 * the page sets the dialog title and sends the back key to the view model's GoToAuthorization.
 */
using Android.OS;
using Android.Runtime;
using Android.Widget;
using AndroidX.Fragment.App;
using Android.Views;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.CardRollout;
using Google.Android.Material.Button;
using System;
using System.Linq.Expressions;
using Lanmerio.Android.Authorization;
using System.Reactive;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers;
using EBind;

namespace Lanmerio.Android.LoyaltyProgram
{
    internal class LoyaltyRolloutCardOptionsFragment :
      BaseToolbarFragment<LoyaltyRolloutCardOptionsViewModel>
    {
        /// <summary>
        /// Given to the final dialog as its target request code when this page is not hosted in the
        /// rollout dialog.
        /// </summary>
        private const int FinalDialogRequestCode = 68854;

        private readonly FragmentFactory _fragmentFactory;

        /// <summary>
        /// The view model is built from the SignUpViewModel.Parameter in Arguments, which the
        /// rollout dialog supplies when it adds this page.
        /// </summary>
        public LoyaltyRolloutCardOptionsFragment(
          Func<SignUpViewModel.Parameter, LoyaltyRolloutCardOptionsViewModel> newViewModel,
          FragmentFactory fragmentFactory)
          : base(thisFragment => newViewModel(thisFragment.RequireNavParam<SignUpViewModel.Parameter>()))
        {
            _fragmentFactory = fragmentFactory;
        }

        protected override int LayoutId => Resource.Layout.fragment_loyalty_rollout_card_options;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The parent must implement IToolbarContainer or the cast throws. The custom back
            // action is reset when this view is destroyed, which also hides the dialog's back
            // button if its child stack is empty.
            var parentFragment = (IToolbarContainer)RequireParentFragment();
            parentFragment.Title = ViewModel.ScreenTitle;
            parentFragment.CustomBackAction(_ => ViewModel.GoToAuthorization()).AutoDisposeOnDestroy(ViewLifecycleOwner);

            var messageText = view.FindViewById<TextView>(Resource.Id.messageText);
            var activatePlasticCardButton = view.FindViewById<MaterialButton>(Resource.Id.buttonActivatePlasticCard);
            var createVirtualCardButton = view.FindViewById<MaterialButton>(Resource.Id.buttonCreateVirtualCard);

            // The message and button texts come from the view model and the clicks go to its
            // handlers; the binding ends with the view lifecycle.
            new EBinding()
              .Add(EqualityFlag.ReverseSetter)
              .Add<bool>(() => messageText.Text == ViewModel.DoYouHaveACardMessage)
              .Add<bool>(() => activatePlasticCardButton.Text == ViewModel.ActivatePlasticCardButtonText)
              .Add<bool>(() => createVirtualCardButton.Text == ViewModel.CreateVirtualCardButtonText)
              .Add(activatePlasticCardButton, nameof(activatePlasticCardButton.Click), ViewModel.OnActivatePlastic)
              .Add(createVirtualCardButton, nameof(createVirtualCardButton.Click), ViewModel.OnCreateVirtual)
              .AutoDispose(ViewLifecycleOwner)
              ;

            ViewModel.GoToPersonalProfileCommand.SafeSubscribe(OpenPersonalProfile, ViewLifecycleOwner);
            ViewModel.GoToReattachPlasticCardCommand.SafeSubscribe(OpenReattachCard, ViewLifecycleOwner);
            ViewModel.NavigateToAuthorization.SafeSubscribe(GoToAuthorization, ViewLifecycleOwner);
            ViewModel.ShowSuccessfullyReattachedCommand.SafeSubscribe(ShowSuccessfullyReattached, ViewLifecycleOwner);
        }

        /// <summary>
        /// When this page is hosted in the rollout dialog, ParentFragmentManager is that dialog's
        /// child manager. The back stack entry added here therefore makes the dialog show its back
        /// button and lets the back key return. The top entry is popped first, so only the one new
        /// sign-up entry sits on what was below. CommitAllowingStateLoss lets the change run even
        /// after state was saved.
        /// </summary>
        private void OpenPersonalProfile(SignUpViewModel.Parameter parameter)
        {
            ParentFragmentManager.PopBackStack();
            ParentFragmentManager
                .BeginTransaction()
                .Replace<SignUpFragment>(this, parameter.ToNavBundle())
                .AddToBackStack(null)
                .CommitAllowingStateLoss();
        }

        /// <summary>
        /// Inside the rollout dialog, the sheet is shown on the dialog's own parent manager, since
        /// the dialog and its child manager go away on Dismiss. Arguments are set before Show
        /// because the sheet builds its view model from them.
        /// </summary>
        private void OpenReattachCard(LoyaltyCardReattachPlasticCardNavigationParameter parameter)
        {
            var fragmentManager = ParentFragmentManager;
            if (ParentFragment is LoyaltyRolloutCardOptionsDialogFragment dialog)
            {
                fragmentManager = dialog.ParentFragmentManager;
                dialog.Dismiss();
            }
            var reattachDialog = _fragmentFactory.Instantiate<LoyaltyCardReattachPlasticFragment>();
            reattachDialog.Arguments = parameter.ToNavBundle();
            reattachDialog.Show(fragmentManager, null);
        }

        /// <summary>
        /// Popping with a null name and the inclusive flag empties the whole back stack, and the
        /// replacement is not added to it. Afterwards the dialog's back button depends only on a
        /// custom back action.
        /// </summary>
        private void GoToAuthorization(AuthOrRegisterViewModel.Parameter parameter)
        {
            ParentFragmentManager.PopBackStack(null, FragmentManager.PopBackStackInclusive);
            ParentFragmentManager
              .BeginTransaction()
              .Replace<AuthOrRegisterFragment>(this, parameter.ToNavBundle())
              .Commit();
        }

        /// <summary>
        /// Same routing as in the plastic card sheet: inside the rollout dialog the final dialog
        /// goes on that dialog's parent manager and the dialog is dismissed; otherwise it targets
        /// this page with FinalDialogRequestCode.
        /// </summary>
        private void ShowSuccessfullyReattached(LoyaltyCardReattachPlasticCardNavigationParameter parameter)
        {
            var fragment = _fragmentFactory.Instantiate<LoyaltyCardReattachedFragment>();
            var fragmentManager = ParentFragmentManager;
            if (ParentFragment is LoyaltyRolloutCardOptionsDialogFragment rolloutPager)
            {
                fragmentManager = rolloutPager.ParentFragmentManager;
                rolloutPager.Dismiss();
            }
            else
            {
                fragment.SetTargetFragment(this, FinalDialogRequestCode);
            }
            fragment.Arguments = parameter.ToNavBundle();
            fragment.Show(fragmentManager, null);
        }
    }
}
