/*
 * Shows a blocking update dialog whose title, message and button text come from a view model built
 * from the navigation parameter. A click on the button goes to the view model, which answers
 * through its open-store command. The store is then opened by the soft update popup's static
 * routine, so both dialogs open the store the same way.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Home;
using Lanmerio.Common.HardUpdate;

namespace Lanmerio.Android.HardUpdate
{
    /// <summary>
    /// The hard update screen: it cannot be cancelled; its button opens the app's page in the store.
    /// </summary>
    internal class HardUpdateFragment : BaseDialogFragment<HardUpdateViewModel>
    {
        /// <summary>
        /// The view model is built from the parameter this screen was navigated with, read through
        /// NavParam.
        /// </summary>
        public HardUpdateFragment(Func<HardUpdateViewModel.Parameter, HardUpdateViewModel> newViewModel)
            : base(f => newViewModel(f.NavParam<HardUpdateViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.dialog_hard_update;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Set after base.OnCreate so that neither a back press nor a tap outside can dismiss
            // the dialog. The update button is the only way to act on it.
            Cancelable = false;
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.FindViewById<TextView>(Resource.Id.hard_update_tvTitle);
            var message = view.FindViewById<TextView>(Resource.Id.hard_update_tvMessage);
            var button = view.FindViewById<Button>(Resource.Id.hard_update_btnUpdate);

            title.Text = ViewModel.Title;
            message.Text = ViewModel.Message;
            button.Text = ViewModel.ButtonTitle;

            new EBind.EBinding
            {
                { button, nameof(button.Click), ViewModel.OnUpdateClick }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The command's payload is ignored; only the fact that it fired matters.
            ViewModel.OpenStoreCommand.SafeSubscribe(_ => SoftUpdateFragment.OpenStore(this), ViewLifecycleOwner);
        }
    }
}
