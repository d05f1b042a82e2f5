/*
 * Runs the screen that transfers loyalty points to a phone number. When the view is created it
 * binds view model state to the amount, phone and button views. It feeds the phone mask output
 * back into the view model and switches the phone field's end icon between a contact picker, a
 * done mark and clear-text. View model events open success or error sheets through the fragment
 * factory. A contacts sheet is opened once the contacts permission is granted. The success and
 * contacts sheets return results through the two OnResult overloads.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common.UiUtils;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Abstract;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.AccomplishedTransfer;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points.Abstract;
using AsyncAwaitBestPractices;
using EBind;
using Google.Android.Material.Button;
using Google.Android.Material.TextField;
using InputMask;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Lanmerio.Android.LoyaltyProgram.PointsTransfer
{
    internal class LoyaltyPointsTransferToNumberFragment : BaseToolbarFragment<
        LoyaltyPointsTransferToNumberViewModel>, IFragmentResultReceiver<int>, IFragmentResultReceiver<string>
    {
        /// <summary>
        /// Passed to the success sheet with SetTargetFragment; its int result arrives in
        /// OnResult(int, int).
        /// </summary>
        private const int FinalDialogRequestCode = 19101;
        /// <summary>
        /// Matched in OnRequestPermissionsResult to pick out the answer to the contacts permission
        /// request.
        /// </summary>
        private const int ReadContactRequestCode = 312;
        private readonly FragmentFactory _fragmentFactory;

        private TextInputLayout _phoneInputLayout;
        private TextInputEditText _phoneInput;

        /// <summary>
        /// Created once per view and reused each time SetPhoneInputEndIconContactState puts the
        /// contact icon back.
        /// </summary>
        private ViewOnClickListener contactsEndIconClickListener;

        /// <summary>
        /// The base class builds the view model lazily from the navigation parameter stored in this
        /// fragment's arguments.
        /// </summary>
        public LoyaltyPointsTransferToNumberFragment(Func<LoyaltyPointsTransferNavigationParameter, 
            LoyaltyPointsTransferToNumberViewModel> newViewModel, FragmentFactory fragmentFactory) :
            base(thisFragment => newViewModel(thisFragment.RequireNavParam<LoyaltyPointsTransferNavigationParameter>()))
        {
            _fragmentFactory = fragmentFactory;
        }

        protected override int LayoutId
        {
            get { return Resource.Layout.fragment_loyalty_points_transfer_to_number; }
        }

        protected override bool HasNavigationButton()
        {
            return true;
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var _pointsField = view.FindViewById<LinearLayout>(Resource.Id.fragmentLoyaltyPointsTransferToNumberPointsField);
            var _pointsValueLabel = view.FindViewById<TextView>(Resource.Id.fragmentLoyaltyPointsTransferToNumberPointsValueLabel);
            var _availablePointsLabel = view.FindViewById<TextView>(Resource.Id.fragmentLoyaltyPointsTransferToNumberAvailablePointsValueLabel);
            var _operationDescriptionLabel = view.FindViewById<TextView>(Resource.Id.fragmentLoyaltyPointsTransferToNumberPointsDescriptionLabel);
            var _amountInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.fragmentLoyaltyPointsTransferToNumberAmountInputLayout);
            var _amountInput = view.FindViewById<TextInputEditText>(Resource.Id.fragmentLoyaltyPointsTransferToNumberAmountInputEditText);
            _phoneInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.fragmentLoyaltyPointsTransferToNumberPhoneInputLayout);
            _phoneInput = view.FindViewById<TextInputEditText>(Resource.Id.fragmentLoyaltyPointsTransferToNumberPhoneInputEditText);
            var _transferButton = view.FindViewById<MaterialButton>(Resource.Id.fragmentLoyaltyPointsTransferToNumberTransferMaterialButton);
            var _transferButtonGhost = view.FindViewById<View>(Resource.Id.fragmentLoyaltyPointsTransferToNumberTransferMaterialButtonGhost);
            var _transferRulesLabel = view.FindViewById<TextView>(Resource.Id.fragmentLoyaltyPointsTransferToNumberTransferRulesLabel);
            var _onChangeAmountButton = view.FindViewById<View>(Resource.Id.fragmentLoyaltyPointsTransferToNumberOnChangePointsButton);

            ToolbarTitle = ViewModel.ScreenTitle;
            _operationDescriptionLabel.Text = ViewModel.TransferOperationDescriptionText;
            _availablePointsLabel.Text = ViewModel.AvailableToTransferText;
            // On every edit the mask listener reports whether the mask is filled, the unmasked
            // digits and the formatted text, all of which go to OnPhoneChanged.
            MaskedTextChangedListener.Companion.InstallOn(_phoneInput, ViewModel.PhoneMask, new ValueListener(
                OnPhoneChanged));
            _amountInputLayout.Hint = ViewModel.PointsAmountHint;
            _phoneInputLayout.Hint = ViewModel.PhoneNumberHint;
            _transferButton.Text = ViewModel.TransferButtonText;
            _transferRulesLabel.Text = ViewModel.TransferRulesText;
            _amountInput.OnClick(ViewModel.PointsFieldClicked, ViewLifecycleOwner);
            _phoneInput.OnClick(ViewModel.PhoneFieldClicked, ViewLifecycleOwner);

            // Taps on these views (outside the phone input) run onViewClicked, which brings back
            // the contact-picker icon once the number is complete.
            View[] viewsToClick =
            {
                _pointsField, _amountInput, 
                _transferButtonGhost, _amountInputLayout,
                _operationDescriptionLabel, _onChangeAmountButton
            };

            // Each Add keeps a view property in step with a view model expression, and all of them
            // are released when the view is destroyed.
            new EBinding()
                .Add(() => _pointsValueLabel.Text == ViewModel.AvailableToTransferAmountText)
                .Add(() => _amountInput.Text == ViewModel.PointsAmount)
                .Add(() => _amountInputLayout.HelperTextFormatted == LoyaltyTransferHelperTextHelper
                    .GetFormattedTextWithHighlight(ViewModel.AvailablePointsAmountFormattedHint, ViewModel.PointsAmount))
                .Add(() => _transferButton.Enabled == ViewModel.IsTransferButtonEnabled)
                .Add(() => _transferButtonGhost.Visibility == (!ViewModel.IsTransferButtonEnabled).BoolToVisible())
                .Add(() => _phoneInputLayout.SetError(ViewModel.PhoneNumberNotFoundLabel, ViewModel.IsPhoneNumberNotFound))
                .Add(_transferButton, "Click", ViewModel.OnTransferButtonSelected)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Example: after a full number is typed the end icon is the done mark; a tap on the
            // amount field then switches it back to the contact picker.
            EventHandler onViewClicked = (sender, args) =>
            {
                if (ViewModel.IsPhoneNumberComplete)
                {
                    SetPhoneInputEndIconContactState();
                }
            };

            foreach (var listeningView in viewsToClick)
            {
                // The wrapper keeps the unsubscribe action, so each handler is removed from its
                // view when the view lifecycle ends.
                listeningView.Click += new DisposableDelegate<EventHandler>(onViewClicked, handler => listeningView.Click -= handler)
                    .AutoDisposeOnDestroy(ViewLifecycleOwner);
            }

            ViewModel.NavigateToTransferSuccess
                .SafeSubscribe(OnNavigateToTransferSuccess, ViewLifecycleOwner);

            ViewModel.NavigateToTransferFailure
                .SafeSubscribe(OnNavigateToTransferFailure, ViewLifecycleOwner);

            // Setting Text fires the mask listener, so a phone pushed by the view model updates
            // IsPhoneNumberComplete, PhoneText and the icon just as typing does.
            ViewModel.UpdatePhoneCommand.SafeSubscribe(x => _phoneInput.Text = x, ViewLifecycleOwner);

            // This is assigned before the call below, which is the first to attach it to the phone
            // field.
            contactsEndIconClickListener = new ViewOnClickListener(_ =>
            {
                CheckPermissionAndOpenContactsSelector();
            });
            SetPhoneInputEndIconContactState();
            
        }

        private void OnNavigateToTransferSuccess(LoyaltyPointsSentToNumberNavigationParameter obj)
        {
            // The sheet is given this fragment as target so that its int result comes back to
            // OnResult(int, int).
            var fragment = _fragmentFactory.Instantiate<LoyaltyPointsSentToNumberFragment>();
            
            fragment.Arguments = obj.ToNavBundle();
            fragment.SetTargetFragment(this, FinalDialogRequestCode);
            fragment.Show(ParentFragmentManager, null);
        }

        private void OnNavigateToTransferFailure(LoyaltyTransferErrorViewModel.Parameter parameter)
        {
            // No target fragment is set here, so this error sheet sends no result back to this
            // screen.
            var fragment = _fragmentFactory.Instantiate<LoyaltyPointTransferErrorFragment>();
            fragment.Arguments = parameter.ToNavBundle();
            fragment.Show(ParentFragmentManager, null);
        }

        private void CheckPermissionAndOpenContactsSelector()
        {

            // Without the permission, a request is made and the selector waits for
            // OnRequestPermissionsResult.
            if (ContextCompat.CheckSelfPermission(Context, global::Android.Manifest.Permission.ReadContacts) != global::Android.Content.PM.Permission.Granted)
            {
                RequestPermissions(new[] { global::Android.Manifest.Permission.ReadContacts }, ReadContactRequestCode);
                return;
            }

            OpenContactsSelector();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            // An empty grantResults array (for example a cancelled request) matches neither
            // branch, and nothing happens.
            if (requestCode == ReadContactRequestCode && grantResults.Length > 0 && grantResults[0] == global::Android.Content.PM.Permission.Granted)
            {
                OpenContactsSelector();
            }

            // On denial, a dialog that cannot be dismissed by an outside tap offers to open the
            // app settings page; the negative button just closes it.
            if (requestCode == ReadContactRequestCode && grantResults.Length > 0 && grantResults[0] != global::Android.Content.PM.Permission.Granted)
            {
                new AlertDialog.Builder(Context).
                    SetTitle("Отсутствует доступ к контактам").
                    SetMessage("Для получения списка контактов приложению необходимо дать разрешение на получение контактов.\nОткрыть настройки?").
                    SetPositiveButton("ДА", (a, b) =>
                    {
                        AppInfo.ShowSettingsUI();
                    }).
                    SetNegativeButton("НЕТ", (a, b) =>
                    {
                    }).
                    SetCancelable(false).Show().
                    SetCanceledOnTouchOutside(false);
                return;
            }
        }

        private void OpenContactsSelector()
        {
            var fragment = _fragmentFactory.Instantiate<Contacts.ContactsFragment>();
            // Target request code 0. The chosen phone comes back as a string through OnResult(int,
            // string).
            fragment.SetTargetFragment(this, 0);
            fragment.Show(ParentFragmentManager, null);
        }

        /// <summary>
        /// Called by the mask listener. Example: once the last digit fills the mask, maskFilled is
        /// true and the done icon is set 50 ms later; after deleting a digit, the clear-text icon
        /// returns at once; when the field is emptied, the clear-text icon is set first and the
        /// contact icon replaces it 50 ms later.
        /// </summary>
        private void OnPhoneChanged(bool maskFilled, string extractedValue, string formattedValue)
        {
            ViewModel.IsPhoneNumberComplete = maskFilled;
            ViewModel.PhoneText = extractedValue;

            if (maskFilled)
            {
                SetPhoneDoneState().SafeFireAndForget();
            }
            else
            {
                _phoneInputLayout.EndIconMode = TextInputLayout.EndIconClearText;
            }

            if (string.IsNullOrEmpty(formattedValue))
            {
                SetPhoneInputEmptyState().SafeFireAndForget();
            }

        }

        private async Task SetPhoneInputEmptyState()
        {
            // The delay lets this run after the EndIconMode assignment already made in the same
            // OnPhoneChanged call, so the contact icon wins.
            await Task.Delay(50);
            SetPhoneInputEndIconContactState();
        }

        private async Task SetPhoneDoneState()
        {
            // Delayed the same way, so this icon change lands after anything set synchronously
            // during the text change.
            await Task.Delay(50);

            _phoneInputLayout.EndIconMode = TextInputLayout.EndIconCustom;
            _phoneInputLayout.EndIconDrawable = ResourcesCompat.GetDrawable(Resources, Resource.Drawable.ic_input_done, Activity.Theme);
        }

        private void SetPhoneInputEndIconContactState()
        {
            _phoneInputLayout.EndIconMode = TextInputLayout.EndIconCustom;
            _phoneInputLayout.EndIconDrawable = ResourcesCompat.GetDrawable(Resources, Resource.Drawable.ic_transfer_number_contact, Activity.Theme);
            _phoneInputLayout.SetEndIconOnClickListener(contactsEndIconClickListener);
        }

        public void OnResult(int requestCode, int value)
        {
            // Any int result from the success sheet pops the whole transfer flow, including the
            // named back stack entry itself.
            ParentFragmentManager.PopBackStack("LoyaltyTransferFlowBackstack", FragmentManager.PopBackStackInclusive);
        }

        public void OnResult(int requestCode, string value)
        {
            // The phone picked in the contacts sheet goes to the view model, which can send it
            // back through UpdatePhoneCommand.
            ViewModel.OnContactPhoneSelected(value);
        }
    }
}
