/*
 * Shows a bottom sheet dialog where the user enters a PIN to confirm a phone number change, and
 * reports through ReturnResult whether the phone changed. OnCreate wires back press and the view
 * model's CloseCommand to that result, and subscribes to the shared sheet callback. OnShow takes
 * the behavior of the dialog's sheet and sizes it to almost the full window. OnViewCreated binds
 * the views to the view model. OnDismiss detaches the callback from the behavior.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Ecom.PriceChecker;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.Profile;
using EBind;
using Google.Android.Material.BottomSheet;
using Google.Android.Material.Button;
using Google.Android.Material.TextField;
using System.Reactive.Linq;
using static Google.Android.Material.BottomSheet.BottomSheetBehavior;
using BottomSheetCallback = Lanmerio.Android.Ecom.PriceChecker.BottomSheetCallback;

namespace Lanmerio.Android.Profile
{
    internal class EnterPinToUpdatePhoneFragment : BaseBottomSheetDialogFragment<EnterPinToUpdatePhoneViewModel>
    {
        /// <summary>
        /// Set only once OnShow has run, so code that uses it before that point checks for null.
        /// </summary>
        private BottomSheetBehavior? _behavior;
        private readonly BottomSheetCallback _callback = new();

        /// <summary>
        /// The base receives a lambda that reads the navigation parameter stored on the fragment it
        /// is given and passes it to newViewModel.
        /// </summary>
        public EnterPinToUpdatePhoneFragment(Func<EnterPinToUpdatePhoneViewModel.Parameter, EnterPinToUpdatePhoneViewModel> newViewModel) 
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<EnterPinToUpdatePhoneViewModel.Parameter>())) { }
        
        protected override int LayoutId => Resource.Layout.enter_pin_to_update_phone_fragment;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            // Registered with this fragment as lifecycle owner, so the callback is active only
            // while the fragment is at least Started and is dropped when it is destroyed. Back
            // reports false without calling Dismiss here.
            Activity!.OnBackPressedDispatcher.AddCallback(this, new DelegateOnBackPressedCallback(() => this.ReturnResult(false)));

            ViewModel!
                .CloseCommand
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(result =>
                {
                    // The result is returned before Dismiss, so it is delivered while the fragment
                    // is still showing.
                    this.ReturnResult(result.WasPhoneChanged);
                    Dismiss();
                })
                .AutoDispose(this, Lifecycle.Event.OnDestroy);

            _callback
                .State
                .Subscribe(p =>
                {
                    // Whatever the callback reports, the sheet is forced back to expanded, so the
                    // user cannot leave it collapsed or half expanded.
                    if (_behavior != null)
                    {
                        _behavior.State = StateExpanded;
                    }
                })
                .AutoDispose(this, Lifecycle.Event.OnDestroy);
        }

        public override void OnShow(IDialogInterface? dialog)
        {
            // Expects a BottomSheetDialog, because sizing needs that dialog's design_bottom_sheet
            // view.
            var bottomSheetDialog = (BottomSheetDialog) dialog;
            SetFullHeight(bottomSheetDialog);
        }

        public override void OnViewCreated(View? view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var messageLabel = view.FindViewById<HighlightedTextView>(Resource.Id.tvHint);
            var pinInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.pinInputLayout);
            var pinInput = view.FindViewById<TextInputEditText>(Resource.Id.pinInput);
            var getPinButton = view.FindViewById<MaterialButton>(Resource.Id.buttonAction);
            var buttonClose = view.FindViewById<AppCompatImageButton>(Resource.Id.buttonClose);

            pinInputLayout.Hint = ViewModel.PlaceholderString;
            // The length filter stops input after PinLength characters.
            pinInput.SetFilters(new IInputFilter[] {new InputFilterLengthFilter(EnterPinToUpdatePhoneViewModel.PinLength)});

            new EBinding
            {
                {() => messageLabel.AttributedText == ViewModel.Hint},
                {getPinButton, nameof(Button.Click), ViewModel.GetPinAsync},
                {buttonClose, nameof(ImageButton.Click), ViewModel.ClosePage},
                {() => getPinButton.Text == ViewModel.ButtonTitle},
                {() => getPinButton.Enabled == ViewModel.IsGetPinButtonEnabled},
                {() => pinInputLayout.HelperText == ViewModel.HelperText},
                {() => pinInput.Text == ViewModel.PinText}
            }.AutoDispose(ViewLifecycleOwner, Lifecycle.Event.OnDestroy);
        }

        public override void OnDismiss(IDialogInterface? dialog)
        {
            base.OnDismiss(dialog);
            // Stops this behavior from feeding the subscription made in OnCreate once the dialog
            // is gone.
            _behavior?.RemoveBottomSheetCallback(_callback);
        }

        private void SetFullHeight(BottomSheetDialog bottomSheetDialog)
        {
            var bottomSheet = bottomSheetDialog.FindViewById<View>(Resource.Id.design_bottom_sheet);
            _behavior = From(bottomSheet);
            _behavior.AddBottomSheetCallback(_callback);

            // A near-zero ratio makes the half-expanded state take almost no height.
            _behavior.HalfExpandedRatio = 0.00000001F;

            var layoutParams = bottomSheet!.LayoutParameters;
            var windowHeight = GetWindowHeight();
            
            if (layoutParams != null)
            {
                // The sheet is made 10 dp shorter than the window. For example, if
                // ConvertDpToPx(10f) gives 30 on a 2000-pixel window, the height becomes 1970.
                layoutParams.Height = windowHeight - (int) Activity.ConvertDpToPx(10f);
            }
            
            // The parameters are set back on the view so the new height is applied.
            bottomSheet.LayoutParameters = layoutParams;
            _behavior.State = StateExpanded;
            // With Hideable false, dragging down cannot hide the sheet; closing goes through the
            // buttons or back press.
            _behavior.Hideable = false;
        }

        private int GetWindowHeight()
        {
            var displayMetrics = new DisplayMetrics();
            ((global::Android.App.Activity)Context).WindowManager!
                .DefaultDisplay!
                .GetMetrics(displayMetrics);

            // HeightPixels of the default display's metrics is the height used for sizing in
            // SetFullHeight.
            return displayMetrics.HeightPixels;
        }
    }
}
