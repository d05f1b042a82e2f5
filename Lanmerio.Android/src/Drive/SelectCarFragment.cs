using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using AsyncAwaitBestPractices;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Drive;
using Lanmerio.Common.Ecom.Drive;
using Lanmerio.Common.Helpers;

namespace Lanmerio.Android.Drive
{
    /// <summary>
    /// Bottom sheet choosing the car for a pickup by car: a tapped car becomes the default one, a
    /// new car can be added. Execute yields the chosen car, or null when the sheet closes without
    /// a choice.
    /// </summary>
    class SelectCarFragment : BaseBottomSheetDialogFragment<UserCarsViewModel>
    {
        private readonly FragmentFactory _fragmentFactory;
        private readonly TaskCompletionSource<Car> _tcs = new TaskCompletionSource<Car>();

        public SelectCarFragment(Func<Fragment, UserCarsViewModel> newViewModel, FragmentFactory fragmentFactory)
            : base(newViewModel)
        {
            _fragmentFactory = fragmentFactory;
        }

        protected override int LayoutId => Resource.Layout.fragment_select_car;

        public override int Theme => Resource.Style.LocalBottomSheetDialogThemeOverlay;

        /// <summary>
        /// Awaits the user's choice.
        /// </summary>
        public Task<Car> Execute() => _tcs.Task;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The car saved as the default one is the answer; the sheet closes with it.
            ViewModel.UpdatedCarCommand
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(OnCarSelected)
                .AutoDispose(this, Lifecycle.Event.OnDestroy);
            ViewModel.OpenAddCarCommand
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(parameter => OpenAddCarPopup(parameter).SafeFireAndForget())
                .AutoDispose(this, Lifecycle.Event.OnDestroy);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var titleTextView = view.RequireView<TextView>(Resource.Id.titleTextView);
            var closeButton = view.RequireView<ImageView>(Resource.Id.closeButton);
            var carsRecyclerView = view.RequireView<RecyclerView>(Resource.Id.carsRecyclerView);
            var loadingView = view.RequireView<View>(Resource.Id.loadingView);
            var errorTextView = view.RequireView<TextView>(Resource.Id.errorTextView);

            titleTextView.Text = ViewModel.Title;
            UserCarsAdapter.Attach(carsRecyclerView, ViewModel, SelectCar, ViewLifecycleOwner);

            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, carsRecyclerView },
                { VisualState.InProgress, loadingView },
                { VisualState.Error, errorTextView },
            };

            new EBinding
            {
                () => viewSwitch.State == ViewModel.State,
                () => errorTextView.Text == ViewModel.ErrorMessage,
                { closeButton, nameof(closeButton.Click), Dismiss },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// A sheet closed without a choice answers null, so the caller keeps its car.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            _tcs.TrySetResult(null);
        }

        private void SelectCar(UserCarsItemViewModel item)
        {
            if (item.Car is null)
            {
                return;
            }

            item.Car.IsDefault = true;
            ViewModel.UpdateCar(item).SafeFireAndForget();
        }

        private void OnCarSelected(Car car)
        {
            _tcs.TrySetResult(car);
            Dismiss();
        }

        /// <summary>
        /// A car added here is saved as the default one, so it is the answer too.
        /// </summary>
        private async Task OpenAddCarPopup(CarFormViewModel.Parameter parameter)
        {
            var car = await AddCarPopup.ShowAsync(_fragmentFactory, parameter);
            if (car != null)
            {
                OnCarSelected(car);
            }
        }
    }
}
