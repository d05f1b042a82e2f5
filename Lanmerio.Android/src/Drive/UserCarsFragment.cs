/*
 * Lists the user's cars under a toolbar titled by the view model, with a back button. A visibility
 * switch shows the list, a loading view or the error layout according to the view model's State.
 * Bindings keep that state and the error texts current. The view model's open commands show the
 * add or edit car popup with the parameter they carry.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AsyncAwaitBestPractices;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Drive;

namespace Lanmerio.Android.Drive
{
    /// <summary>
    /// The user's cars from the profile: a tapped car opens its form for editing, the last row
    /// the form for a new car.
    /// </summary>
    internal class UserCarsFragment : BaseToolbarFragment<UserCarsViewModel>
    {
        /// <summary>
        /// The view model is built by the given factory from this fragment.
        /// </summary>
        public UserCarsFragment(Func<Fragment, UserCarsViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_user_cars;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var carsRecyclerView = view.RequireView<RecyclerView>(Resource.Id.carsRecyclerView);
            var loadingView = view.RequireView<View>(Resource.Id.loadingView);
            var errorLayout = view.RequireView<View>(Resource.Id.errorLayout);
            var errorTitleTextView = view.RequireView<TextView>(Resource.Id.errorTitleTextView);
            var errorMessageTextView = view.RequireView<TextView>(Resource.Id.errorMessageTextView);

            ToolbarTitle = ViewModel.Title;
            // A car tap goes straight to the view model's EditCarClick.
            UserCarsAdapter.Attach(carsRecyclerView, ViewModel, ViewModel.EditCarClick, ViewLifecycleOwner);

            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, carsRecyclerView },
                { VisualState.InProgress, loadingView },
                { VisualState.Error, errorLayout },
            };

            // Each lambda keeps its left side equal to the right side as the view model changes,
            // until the view is destroyed.
            new EBinding
            {
                () => viewSwitch.State == ViewModel.State,
                () => errorTitleTextView.Text == ViewModel.ErrorTitle,
                () => errorMessageTextView.Text == ViewModel.ErrorMessage,
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The forms save through the cars repository; the list follows its collection.
            ViewModel.OpenAddCarCommand
                .SafeSubscribe(p => Show<AddCarPopupFragment, CarFormViewModel.Parameter>(p), ViewLifecycleOwner);
            // Like the add command, this subscription ends with the view's lifecycle.
            ViewModel.OpenEditCarCommand
                .SafeSubscribe(p => Show<EditCarPopupFragment, CarFormViewModel.Parameter>(p), ViewLifecycleOwner);
        }
    }
}
