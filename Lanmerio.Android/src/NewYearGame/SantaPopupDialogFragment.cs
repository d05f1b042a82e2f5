/*
 * Builds the popup from view model settings: the animation's vertical placement and source, and
 * the close button's image, corner and dp offsets. Taps go to the view model, which answers
 * through three commands: close at once, close with an animation, or open the game. An animated
 * close reuses the same animation view, swapping in the close animation and dismissing when it
 * ends.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Common.NewYearGame;
using Com.Airbnb.Lottie;
using EBind;

namespace Lanmerio.Android.NewYearGame
{
    /// <summary>
    /// The game's animated popup: a Lottie animation placed at the top, centre or bottom of the
    /// screen, a tap on which opens the game, and an optional close button pinned to a corner.
    /// With a close animation, the first close tap plays it and the popup goes once it ends.
    /// </summary>
    internal class SantaPopupDialogFragment : BaseDialogFragment<SantaPopupDialogViewModel>
    {
        /// <summary>
        /// Separate keys keep the opening and closing animations in different cache entries.
        /// </summary>
        private const string AnimationCacheKey = "game_popup_lottie_animation";
        private const string CloseAnimationCacheKey = "game_popup_close_lottie_animation";

        /// <summary>
        /// The view model is built from the navigation parameter stored in the fragment's
        /// arguments.
        /// </summary>
        public SantaPopupDialogFragment(Func<SantaPopupDialogViewModel.Parameter, SantaPopupDialogViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<SantaPopupDialogViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.dialog_santa_popup;

        public override int Theme => Resource.Style.FullScreenDialog;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var animationView = view.FindViewById<LottieAnimationView>(Resource.Id.animationView)!;
            var closeButton = view.FindViewById<ImageView>(Resource.Id.closeButton)!;

            // The animation takes the full width and its content's height, with gravity from
            // ToGravity; e.g. Bottom pins it to the bottom edge, centred horizontally.
            animationView.LayoutParameters = new FrameLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent,
                ToGravity(ViewModel.Position));
            animationView.FromUrl(ViewModel.AnimationUrl, AnimationCacheKey);
            animationView.PlayAnimation();

            // Visibility always follows the flag, but the image is loaded and the button
            // positioned only when the button is enabled.
            closeButton.Visibility = ViewModel.CloseButtonEnabled.ToVisibility();
            if (ViewModel.CloseButtonEnabled)
            {
                closeButton.FromUrl(ViewModel.CloseButtonImageUrl);
                closeButton.LayoutParameters = CloseButtonLayoutParameters();
            }

            new EBinding
            {
                { animationView, nameof(animationView.Click), ViewModel.OnPlayButton },
                { closeButton, nameof(closeButton.Click), ViewModel.OnCloseButton }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // There are two close paths: CloseImmediateCommand dismisses at once, while
            // CloseCommand goes through PlayCloseAnimation, which may delay the dismissal.
            ViewModel.CloseImmediateCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
            ViewModel.CloseCommand.SafeSubscribe(_ => PlayCloseAnimation(animationView), ViewLifecycleOwner);
            ViewModel.GoToGameCommand.SafeSubscribe(_ =>
            {
                NewYearGameLauncher.Open(RequireActivity(), this);
                Dismiss();
            }, ViewLifecycleOwner);
        }

        public override Dialog OnCreateDialog(Bundle? savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            // The animation may reach under the system bars, as the game's artwork expects.
            dialog.Window?.AddFlags(WindowManagerFlags.LayoutNoLimits);
            return dialog;
        }

        private void PlayCloseAnimation(LottieAnimationView animationView)
        {
            // Without a close animation, this behaves like an immediate close.
            if (!ViewModel.CloseAnimationEnabled)
            {
                Dismiss();
                return;
            }

            // The handler is subscribed before the close animation starts so its end is not
            // missed; IsAdded skips Dismiss when the fragment was already removed in the meantime.
            animationView.AnimationEnd += (_, _) =>
            {
                if (IsAdded)
                {
                    Dismiss();
                }
            };
            animationView.FromUrl(ViewModel.CloseAnimationUrl, CloseAnimationCacheKey);
            animationView.PlayAnimation();
        }

        /// <summary>
        /// The close button sits in its corner, moved inwards by the configured offsets (in dp).
        /// </summary>
        private FrameLayout.LayoutParams CloseButtonLayoutParameters()
        {
            // Any position other than TopLeft falls back to the top right corner.
            var corner = ViewModel.CloseButtonPosition == GameAnimationClosePosition.TopLeft
                ? GravityFlags.Top | GravityFlags.Left
                : GravityFlags.Top | GravityFlags.Right;
            var layoutParameters = new FrameLayout.LayoutParams(
                ViewGroup.LayoutParams.WrapContent,
                ViewGroup.LayoutParams.WrapContent,
                corner);
            // Offsets are converted from dp to pixels and applied on the sides facing the corner:
            // e.g. TopLeft with offsets 16 and 8 gives a left margin of 16dp and a top margin of
            // 8dp, while the other corner gives a right margin of 16dp and a top margin of 8dp.
            var horizontal = Converter.DpToPx(ViewModel.CloseButtonHorizontalOffset);
            var vertical = Converter.DpToPx(ViewModel.CloseButtonVerticalOffset);
            if (ViewModel.CloseButtonPosition == GameAnimationClosePosition.TopLeft)
            {
                layoutParameters.SetMargins(horizontal, vertical, 0, 0);
            }
            else
            {
                layoutParameters.SetMargins(0, vertical, horizontal, 0);
            }

            return layoutParameters;
        }

        /// <summary>
        /// Top and Bottom are centred horizontally; every other value centres the animation both
        /// ways.
        /// </summary>
        private static GravityFlags ToGravity(GameAnimationPosition position) => position switch
        {
            GameAnimationPosition.Top => GravityFlags.Top | GravityFlags.CenterHorizontal,
            GameAnimationPosition.Bottom => GravityFlags.Bottom | GravityFlags.CenterHorizontal,
            _ => GravityFlags.Center
        };
    }
}
