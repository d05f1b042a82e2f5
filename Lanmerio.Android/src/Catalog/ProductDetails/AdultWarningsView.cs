/*
 * Shows three warning snacks, inflated from a merge layout into this vertical LinearLayout. Bind
 * ties each snack's text, and this view's own visibility, to the view model through one EBinding.
 * That binding is kept in an internal composite, which is also handed to the caller's collection.
 * Rebinding clears the composite first, so only the latest view model stays bound.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails;
using Lanmerio.Common.Extensions;
using EBind;

namespace Lanmerio.Android.Catalog.ProductDetails
{
    public sealed class AdultWarningsView : LinearLayout
    {
        private readonly SnackView _ageSnack;
        private readonly SnackView _pickupSnack;
        private readonly SnackView _isBadHabitSnack;

        private readonly System.Reactive.Disposables.CompositeDisposable _disposables = new System.Reactive.Disposables
            .CompositeDisposable();

        public AdultWarningsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Inflate(context, Resource.Layout.merge_adult_warnings, this);
            Orientation = Orientation.Vertical;

            _ageSnack = this.RequireView<SnackView>(Resource.Id.adult_is_not_allowed_snack);
            _pickupSnack = this.RequireView<SnackView>(Resource.Id.adult_pickup_snack);
            _isBadHabitSnack = this.RequireView<SnackView>(Resource.Id.adult_is_bad_habit_snack);
        }

        public void Bind(AdultWarningsViewModel vm, ICollection<System.IDisposable> closeDisposables)
        {
            // Clearing disposes the bindings from an earlier Bind, so a reused view stops
            // following the previous view model.
            _disposables.Clear();

            // Each == pair ties a view property to a view-model property, and IsEnabled decides
            // whether the whole view is visible.
            new EBinding
            {
                () => _ageSnack.Text == vm.AgeSnackInfoText,
                () => _pickupSnack.Text == vm.PickupSnackInfoText,
                () => _isBadHabitSnack.Text == vm.BadHabitSnackInfoText,
                () => Visibility == Converter.BoolToVisible(vm.IsEnabled)
            }.AddTo(_disposables);

            closeDisposables.AddCollection(_disposables);
        }
    }
}
