/*
 * Shows an optional update popup whose texts come from the view model. Both buttons report to the
 * view model, which answers through commands that either open the store or close the popup. The
 * store-opening routine is static and takes any fragment, because the hard update dialog calls it
 * as well.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Common.HardUpdate;
using EBind;

namespace Lanmerio.Android.Home
{
    /// <summary>
    /// The popup offering a newer version of the app: "update" opens the app's page in the store,
    /// "later" closes the popup.
    /// </summary>
    internal class SoftUpdateFragment : BaseDialogFragment<SoftUpdateViewModel>
    {
        /// <summary>
        /// The factory is handed straight to the base, which calls it with a fragment to build the
        /// view model.
        /// </summary>
        public SoftUpdateFragment(Func<AndroidX.Fragment.App.Fragment, SoftUpdateViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.dialog_soft_update;

        /// <summary>
        /// The dialog theme resource styles this popup's window.
        /// </summary>
        public override int Theme => Resource.Style.DialogFragmentTheme;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The ! asserts that the layout holds all four views, so their properties are set
            // without null checks.
            var title = view.FindViewById<TextView>(Resource.Id.title)!;
            var message = view.FindViewById<TextView>(Resource.Id.message)!;
            var updateButton = view.FindViewById<Button>(Resource.Id.updateButton)!;
            var laterButton = view.FindViewById<Button>(Resource.Id.laterButton)!;

            title.Text = ViewModel.Title;
            message.Text = ViewModel.Message;
            updateButton.Text = ViewModel.UpdateButtonTitle;
            laterButton.Text = ViewModel.LaterButtonTitle;

            new EBinding
            {
                { updateButton, nameof(updateButton.Click), ViewModel.OnUpdateClick },
                { laterButton, nameof(laterButton.Click), ViewModel.OnLaterClick }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            ViewModel.OpenStoreCommand.SafeSubscribe(_ => OpenStore(this), ViewLifecycleOwner);
            // Dismiss runs only when the view model fires close, so the later button closes the
            // popup through the view model and not directly.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
        }

        /// <summary>
        /// Opens the app's page in the store app, or in the browser when no store app handles it.
        /// </summary>
        internal static void OpenStore(AndroidX.Fragment.App.Fragment fragment)
        {
            // RequireContext throws when the fragment is not attached, so this must run while the
            // fragment is attached.
            var packageName = fragment.RequireContext().PackageName;
            try
            {
                // The market scheme targets an installed store app. If no app can handle it,
                // StartActivity throws ActivityNotFoundException, which the catch below handles.
                fragment.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("market://details?id=" + packageName)));
            }
            catch (ActivityNotFoundException)
            {
                // Falls back to the store's web page so a browser can open it. If no activity
                // handles that either, the exception goes up to the caller.
                fragment.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + packageName)));
            }
        }
    }
}
