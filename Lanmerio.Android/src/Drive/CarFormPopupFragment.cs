/*
 * Provides the shared bottom-sheet form for a car's number, color and brand, which the add and
 * edit popups reuse. The view model supplies the texts, the enabled state of the save button and
 * the error state. A single-use TaskCompletionSource gives WaitAddingCar either the car built from
 * the form on save, or null if the sheet closes first. The sheet closes itself when the view
 * model's CloseCommand fires.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Drive;
using Lanmerio.Common.Ecom.Drive;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using Google.Android.Material.Button;
using Google.Android.Material.TextField;
using VisibilitySwitch;
using EBind;

namespace Lanmerio.Android.Drive
{
    abstract class CarFormPopupFragment<T> : BaseBottomSheetDialogFragment<T>
        where T : CarFormViewModel
    {
        /// <summary>
        /// Completes only once. Whichever of save, Dismiss or OnDismiss runs first decides what
        /// WaitAddingCar returns.
        /// </summary>
        private readonly TaskCompletionSource<Car> _tcs = new();
        /// <summary>
        /// The view-model parameter comes from the navigation arguments, so the caller must set
        /// Arguments before the sheet is created.
        /// </summary>
        public CarFormPopupFragment(Func<CarFormViewModel.Parameter, T> newViewModel) : base(thisFragment => newViewModel(thisFragment.RequireNavParam<CarFormViewModel.Parameter>()))
        {
        }

        public override int Theme => Resource.Style.Dialog;
        protected override int LayoutId => Resource.Layout.CarFormPopupFragment;

        public Task<Car> WaitAddingCar()
        {
            return _tcs.Task;
        }

        public override void OnViewCreated(View view, global::Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var titleTextView = view.RequireView<TextView>(Resource.Id.titleTextView);
            var descriptionTextView = view.RequireView<TextView>(Resource.Id.descriptionTextView);
            var carNumberLayout = view.RequireView<TextInputLayout>(Resource.Id.carNumberTextInputLayout);
            var carColorLayout = view.RequireView<TextInputLayout>(Resource.Id.carColorTextInputLayout);
            var carBrandLayout = view.RequireView<TextInputLayout>(Resource.Id.carBrandTextInputLayout);
            var errorLayout = view.RequireView<View>(Resource.Id.errorLayout);
            var errorTitleTextView = view.RequireView<TextView>(Resource.Id.errorTitleTextView);
            var errorMessageTextView = view.RequireView<TextView>(Resource.Id.errorMessageTextView);
            var saveButton = view.RequireView<MaterialButton>(Resource.Id.saveButton);

            titleTextView.Text = ViewModel.Title;
            descriptionTextView.Text = ViewModel.Description;
            descriptionTextView.Visibility = ViewModel.IsDescriptionVisible.BoolToVisible();
            carNumberLayout.Hint = ViewModel.CarNumberTextFieldHint;
            carColorLayout.Hint = ViewModel.CarColorTextFieldHint;
            carBrandLayout.Hint = ViewModel.CarBrandTextFieldHint;
            saveButton.Text = ViewModel.SaveButtonText;

            // The bindings keep the fields, the save button and the error block in step with the
            // view model and are disposed when the view is destroyed.
            new EBinding
            {
                () => carNumberLayout.EditText.Text == ViewModel.CarNumber,
                () => carColorLayout.EditText.Text == ViewModel.CarColor,
                () => carBrandLayout.EditText.Text == ViewModel.CarBrand,
                () => saveButton.Enabled == ViewModel.SaveButtonEnabled,
                () => (int) errorLayout.Visibility == (int) (ViewModel.State == VisualState.Error).BoolToVisible(),
                () => errorTitleTextView.Text == ViewModel.ErrorTitle,
                () => errorMessageTextView.Text == ViewModel.ErrorMessage,
                { saveButton, nameof(saveButton.Click), OnSaveClick },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The form closes once the car is saved; a refused car keeps it open with the error.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
        }

        // Note: Возвращали AddCarPopupFragment без автомобиля при закрытии BottomSheet без подтверждения формы (свайп вниз, назад, любое закрытие не по кнопке).
        public override void Dismiss()
        {
            // Completes with null only if saving has not already set a car, so a saved car is
            // never replaced.
            _tcs.TrySetResult(null);
            base.Dismiss();
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            // Also covers closing by swipe or back, which goes through OnDismiss rather than this
            // class's Dismiss.
            _tcs.TrySetResult(null);
            base.OnDismiss(dialog);
        }

        private void OnSaveClick()
        {
            // The view model handles the save first. The car is then built from the field values
            // as they stand after that call.
            ViewModel.OnSaveClick();
            var car = new Car
            {
                CarNumber = ViewModel.CarNumber,
                CarColor = ViewModel.CarColor,
                CarMark = ViewModel.CarBrand,
                IsDefault = true
            };
            _tcs.TrySetResult(car);
        }
    }
}
