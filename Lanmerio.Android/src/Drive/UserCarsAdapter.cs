/*
 * Connects a RecyclerView to the view model's UserCars collection through an
 * ObservableRecyclerAdapter, choosing each row's layout from its view type. Each bind takes views
 * from the holder's cache, fills them and adds click bindings to the disposable the adapter passes
 * in, so the bindings last as long as that bind of the row. Car taps go to the caller's callback,
 * and the add row goes to the view model's AddCarClick.
 */
using System;
using System.Reactive.Disposables;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Common.Drive;
using Lanmerio.Common.Ecom.Drive;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Android.Drive
{
    /// <summary>
    /// The rows of the user's cars (number, description, a mark on the default car) ending with the
    /// "add new car" row, as UserCarsViewModel lists them.
    /// </summary>
    internal static class UserCarsAdapter
    {
        /// <summary>
        /// Shows the view model's cars in the list until the owner's view is destroyed.
        /// </summary>
        public static void Attach(RecyclerView recyclerView, UserCarsViewModel viewModel,
            Action<UserCarsItemViewModel> onCarClick, ILifecycleOwner owner)
        {
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));
            // The layout resource id is returned as the view type, so the two kinds of row are
            // kept apart when recycled.
            var adapter = new ObservableRecyclerAdapter<UserCarsItemViewModel, CachingViewHolder>
            {
                DataSource = viewModel.UserCars,
                GetItemViewTypeDelegate = position => viewModel.UserCars[position].ViewType == UserCarsItemViewType.AddNewUserCar
                    ? Resource.Layout.user_cars_add_cell
                    : Resource.Layout.user_cars_car_cell,
                BindViewHolderDelegate = (viewHolder, item, _, disposable) =>
                    Bind(viewModel, viewHolder, item, disposable, onCarClick)
            };
            recyclerView.SetAdapter(adapter);
            // The holders' disposables are released when the owner is destroyed.
            adapter.DisposeViewHolders().AutoDisposeOnDestroy(owner);
        }

        private static void Bind(UserCarsViewModel viewModel, CachingViewHolder viewHolder, UserCarsItemViewModel item,
            CompositeDisposable disposable, Action<UserCarsItemViewModel> onCarClick)
        {
            // The add row has no car data: it only gets its click binding and returns.
            if (item.ViewType == UserCarsItemViewType.AddNewUserCar)
            {
                var addNewCarCell = viewHolder.FindCachedView<AddNewCarCell>(Resource.Id.addNewCarCell)!;
                new EBinding
                {
                    { addNewCarCell, nameof(addNewCarCell.Click), viewModel.AddCarClick },
                }.AddTo(disposable);
                return;
            }

            var carCell = viewHolder.FindCachedView<UserCarCell>(Resource.Id.userCarCell)!;
            var defaultMark = viewHolder.FindCachedView<ImageView>(Resource.Id.defaultCarMark)!;
            carCell.CarNumber = item.CarNumber;
            carCell.CarDescription = item.CarName;
            carCell.ForceChangeData();
            // Invisible rather than Gone keeps the mark's space, so rows line up whether or not a
            // car is the default.
            defaultMark.Visibility = item.IsEnabled ? ViewStates.Visible : ViewStates.Invisible;

            // The lambda captures this item, so the callback gets the car the row shows at this
            // bind.
            new EBinding
            {
                { carCell, nameof(carCell.Click), () => onCarClick(item) },
            }.AddTo(disposable);
        }
    }
}
