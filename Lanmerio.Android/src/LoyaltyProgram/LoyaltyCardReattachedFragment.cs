using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.LoyaltyProgram.ViewModels.CardRollout;

namespace Lanmerio.Android.LoyaltyProgram
{
    /// <summary>
    /// The final dialog of a plastic card reattach: tells whether it succeeded and, when closed,
    /// reports to its target fragment (if one was set and receives string results) under the target
    /// request code.
    /// </summary>
    internal class LoyaltyCardReattachedFragment : DialogFragment
    {
        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState) =>
            inflater.Inflate(Resource.Layout.fragment_loyalty_card_reattached, container, false);

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var parameter = this.RequireNavParam<LoyaltyCardReattachPlasticCardNavigationParameter>();
            var message = view.FindViewById<TextView>(Resource.Id.reattached_message)!;
            var closeButton = view.FindViewById<Button>(Resource.Id.reattached_close_button)!;

            message.Text = parameter.State == VisualState.Error
                ? "Не удалось привязать карту"
                : "Карта успешно привязана";
            closeButton.Text = "Готово";
            closeButton.Click += (_, _) => Dismiss();
        }

        public override void OnDismiss(global::Android.Content.IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            (TargetFragment as IFragmentResultReceiver<string>)?.OnResult(TargetRequestCode, string.Empty);
        }
    }
}
