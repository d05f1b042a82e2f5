/*
 * Shows the dialog that follows a successful sign-in, filling its texts from the view model and
 * choosing a greeting image for a first login. Pressing proceed tells a hosting LoginActivity to
 * complete the login, runs the view model's Proceed, and closes the sign-in sheet and this dialog.
 * When the view model asks for the safe entrance page, a flag is set so that page, not the button,
 * closes the dialog. Pressing Back finishes the activity and ends the process.
 */
using Android.OS;
using Android.Views;
using Java.Lang;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using EBind;
using System;
using System.Reactive;
using Android.Content;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common.UiUtils;
using Lanmerio.Android.Deeplinks;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.SafeEntrance;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Google.Android.Material.AppBar;
using Google.Android.Material.Button;

namespace Lanmerio.Android.Authorization.Login
{
    /// <summary>
    /// Страница успешной авторизации
    /// </summary>
    class SuccessfulLoginDialogFragment : BaseDialogFragment<SuccessfulLoginViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_successful_login;

        /// <summary>
        /// The view model is created from the navigation parameter stored on this fragment
        /// instance.
        /// </summary>
        public SuccessfulLoginDialogFragment(
            Func<SuccessfulLoginViewModel.Parameter, SuccessfulLoginViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.NavParam<SuccessfulLoginViewModel.Parameter>()))
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Subscribed in OnCreate so the request is caught before the user can press proceed;
            // it sets the flag the proceed handler checks.
            ViewModel.NavigateToAskForExtraSafeCommand.SafeSubscribe(_ => { NavigateToAskForSafeEntrancePage(); },
                this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var pageTitleTextView = view.FindViewById<TextView>(Resource.Id.login_successful_page_title_text_view);
            var titleTextView = view.FindViewById<TextView>(Resource.Id.login_successful_title_text_view);
            var imageView = view.FindViewById<ImageView>(Resource.Id.login_successful_image_view);
            var messageTextView = view.FindViewById<TextView>(Resource.Id.login_successful_message_text_view);
            var proceedButton = view.FindViewById<MaterialButton>(Resource.Id.login_successful_proceed_button);
            pageTitleTextView.Text = ViewModel.PageTitle;
            titleTextView.Text = ViewModel.Title;
            messageTextView.Text = ViewModel.Message;
            proceedButton.Text = ViewModel.ButtonTitle;
            imageView.SetImageResource(ViewModel.IsFirstLogin
                ? Resource.Drawable.image_greeting_successful_login
                : Resource.Drawable.image_login_successful);

            var bindings = new EBinding();
            bindings.Add(proceedButton, nameof(proceedButton.Click), () =>
            {
                // Over MainActivity the sign-in sheet closes with this dialog, unless the safe
                // entrance page was asked for and closes it itself.
                var sheet = ParentFragmentManager.FindFragmentByTag(ToolbarContainerFragment.Tag) as AndroidX.Fragment.App.DialogFragment;
                (Activity as LoginActivity)?.ProceedSuccessfulLogin();
                // The login is completed on the activity first, so the task awaited by the login
                // caller finishes before the view model proceeds and the windows close.
                ViewModel.Proceed();
                // The sheet is looked up before anything is dismissed; it is null when no fragment
                // with that tag exists or it is not a dialog fragment.
                sheet?.Dismiss();
                if (!_askedForSafeEntrance)
                    Dismiss();
            });
            bindings.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Returning true consumes Back; any other key returns false and keeps its default
            // handling.
            Dialog.SetOnKeyListener(new DialogOnKeyListener((f, keyCode, e) =>
            {
                if (keyCode == Keycode.Back)
                {
                    Activity.Finish();
                    JavaSystem.Exit(0);
                    return true;
                }

                return false;
            }).AutoDisposeOnDestroy(ViewLifecycleOwner));
        }

        /// <summary>
        /// Передать в родительскую страницу сигнал открытия страницы <see cref="SafeEntranceAskForDeviceSecurityFragment"/>
        /// </summary>
        private bool _askedForSafeEntrance;

        /// <summary>
        /// The flag is set before the page opens, and Dismiss is passed along so the safe entrance
        /// page closes this dialog when it is done.
        /// </summary>
        private void NavigateToAskForSafeEntrancePage()
        {
            _askedForSafeEntrance = true;
            SafeEntranceHelper.OpenAskForSafeEntrancePageAfterLogin(Activity, Dismiss);
        }
    }
}
