using System;
using System.Reactive;
using System.Threading.Tasks;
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
    /// <summary>
    /// Shared bottom sheet for the car form; callers await WaitAddingCar for the entered car, or
    /// null when the sheet closes another way.
    /// </summary>
    abstract class CarFormPopupFragment<T> : BaseBottomSheetDialogFragment<T>
        where T : CarFormViewModel
    {
        /// <summary>
        /// Completes at most once: whichever of save or Dismiss runs first decides the result, and
        /// later calls are ignored.
        /// </summary>
        private readonly TaskCompletionSource<Car> _tcs = new();
        public CarFormPopupFragment(Func<CarFormViewModel.Parameter, T> newViewModel) : base(thisFragment => newViewModel(thisFragment.RequireNavParam<CarFormViewModel.Parameter>()))
        {
        }

        public override int Theme => Resource.Style.Dialog;
        protected override int LayoutId => Resource.Layout.CarFormPopupFragment;

        public Task<Car> WaitAddingCar()
        {
            return _tcs.Task;
        }

        // Note: Возвращали AddCarPopupFragment без автомобиля при закрытии BottomSheet без подтверждения формы (свайп вниз, назад, любое закрытие не по кнопке).
        public override void Dismiss()
        {
            _tcs.TrySetResult(null);
            base.Dismiss();
        }

        private void OnSaveClick()
        {
            ViewModel.OnSaveClick();
            // The car is built from the view model after OnSaveClick and is always marked as the
            // default.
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
