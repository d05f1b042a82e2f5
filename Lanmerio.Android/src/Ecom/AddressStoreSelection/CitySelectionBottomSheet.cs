/*
 * Shows a bottom sheet listing cities as radio buttons, backed by the view model's observable city
 * collection. Tapping a row passes its position to the view model, and each row's checked state
 * follows its item's Selected flag. Save and close are forwarded to the view model, and the save
 * button is enabled while the view model allows it.
 */
using System;
using System.Reactive;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common;
using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels;
using Lanmerio.Common.Extensions;
using Google.Android.Material.Button;
using Google.Android.Material.RadioButton;
using EBind;

namespace Lanmerio.Android.Ecom.AddressStoreSelection
{
    class CitySelectionBottomSheet : BaseBottomSheetDialogFragment<CitySelectorViewModel>
    {
        /// <summary>
        /// The view-model parameter is read from the navigation arguments, so they must be set
        /// before the sheet is created.
        /// </summary>
        public CitySelectionBottomSheet(Func<CitySelectorViewModel.Parameter, CitySelectorViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<CitySelectorViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.EcomCityChangePopupFragment;
        public override int Theme => Resource.Style.Dialog;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var titleTextView = view.FindViewById<TextView>(Resource.Id.titleTextView);
            var closeButton = view.FindViewById<View>(Resource.Id.closeButton);
            var rvCities = view.FindViewById<RecyclerView>(Resource.Id.rvCities);
            var saveButton = view.FindViewById<MaterialButton>(Resource.Id.saveButton);

            // The adapter watches ViewModel.Cities, so rows follow changes to the collection. Each
            // row is bound with OnBindCity and reports taps to OnCitySelected.
            rvCities.SetAdapter(new ObservableRecyclerAdapter<CityItemViewModel, CachingViewHolder>
                {
                    CellLayoutId = Resource.Layout.CityChangePopupCell,
                    DataSource = ViewModel.Cities,
                    BindViewHolderDelegate = OnBindCity,
                    ClickCallback = OnCitySelected,
                });

            titleTextView.Text = ViewModel.Title;
            saveButton.Text = ViewModel.SaveButtonText;

            var binding = new EBinding();
            binding.Add(() => saveButton.Enabled == ViewModel.SaveButtonEnabled);
            // Save and close only call into the view model. The sheet itself never calls Dismiss
            // here.
            binding.Add(saveButton, nameof(saveButton.Click), ViewModel.Save);
            binding.Add(closeButton, nameof(closeButton.Click), ViewModel.Close);
            binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        private static void OnBindCity(CachingViewHolder holder, CityItemViewModel item, int position, System.Reactive.Disposables.CompositeDisposable disposable)
        {
            // The cell layout's root view must be a MaterialRadioButton, otherwise this cast
            // throws.
            var element = (MaterialRadioButton) holder.ItemView;
            element.Text = item.Name;

            var binding = new EBinding();
            binding.Add(() => element.Checked == item.Selected);
            // The binding goes into the disposable passed for this bind, so it is disposed along
            // with that cell binding rather than piling up on recycled holders.
            binding.AddTo(disposable);
        }

        private void OnCitySelected(CachingViewHolder cachingViewHolder, CityItemViewModel cityItemViewModel, int position)
        {
            // Only the adapter position reaches the view model, so it must match the index in
            // ViewModel.Cities.
            ViewModel.OnCitySelected(position);
        }
    }
}
