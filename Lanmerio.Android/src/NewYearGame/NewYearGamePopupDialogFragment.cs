/*
 * Shows the game invitation over a transparent theme. Texts are copied once from the view model,
 * and the checkbox and both buttons are bound to it. The view model's commands decide the outcome:
 * close dismisses the dialog, and play launches the game and then dismisses.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Common.NewYearGame;
using EBind;

namespace Lanmerio.Android.NewYearGame
{
    /// <summary>
    /// The popup inviting to the New Year game: its text, a play button, a "don't show again" box
    /// and a close button.
    /// </summary>
    internal class NewYearGamePopupDialogFragment : BaseDialogFragment<GamePopupDialogViewModel>
    {
        public NewYearGamePopupDialogFragment(Func<AndroidX.Fragment.App.Fragment, GamePopupDialogViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.dialog_new_year_game_popup;

        public override int Theme => Resource.Style.TransparentDialogTheme;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var popupText = view.FindViewById<TextView>(Resource.Id.popupText)!;
            var playButton = view.FindViewById<Button>(Resource.Id.playButton)!;
            var dontShowCheckBox = view.FindViewById<CheckBox>(Resource.Id.dontShowCheckBox)!;
            var closeButton = view.FindViewById<ImageView>(Resource.Id.closeButton)!;

            // These are plain assignments, not bindings, so later changes to these view model
            // texts do not reach the views.
            popupText.Text = ViewModel.PopupText;
            playButton.Text = ViewModel.ButtonText;
            dontShowCheckBox.Text = ViewModel.DontShowText;

            // The binding lives until the view is destroyed, so a recreated view gets a fresh one.
            new EBinding
            {
                () => dontShowCheckBox.Checked == ViewModel.DontShowAgain,
                { playButton, nameof(playButton.Click), ViewModel.OnPlayButton },
                { closeButton, nameof(closeButton.Click), ViewModel.OnCloseButton }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
            ViewModel.GoToGameCommand.SafeSubscribe(_ =>
            {
                // The game opens first because RequireActivity throws once the fragment is no
                // longer attached to an activity.
                NewYearGameLauncher.Open(RequireActivity(), this);
                Dismiss();
            }, ViewLifecycleOwner);
        }
    }
}
