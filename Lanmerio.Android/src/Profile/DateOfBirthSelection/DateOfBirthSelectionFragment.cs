/*
 * Fills three lists with year, month and day items from the view model, each through its own
 * adapter, and binds the subtitle and the save button's state. A row tap goes back to the tapped
 * item, and the buttons go to the view model. The view model's commands either close the sheet or
 * return the chosen date to the caller before closing.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.DateOfBirthSelection;
using Lanmerio.Common.Profile.DateOfBirthSelection.Items.Contracts;

namespace Lanmerio.Android.Profile.DateOfBirthSelection
{
    /// <summary>
    /// Bottom sheet picking the date of birth from the year, month and day lists; the saved date
    /// goes back to the screen that opened it.
    /// </summary>
    internal class DateOfBirthSelectionFragment : BaseBottomSheetDialogFragment<DateOfBirthSelectionViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_date_of_birth_selection;

        /// <summary>
        /// The view model is created from the navigation parameter in the fragment's arguments.
        /// </summary>
        public DateOfBirthSelectionFragment(Func<DateOfBirthSelectionViewModel.Parameter, DateOfBirthSelectionViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<DateOfBirthSelectionViewModel.Parameter>()))
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // These subscriptions are owned by the fragment rather than its view lifecycle, so
            // they are set up once per fragment instance, not once per view.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), this);
            ViewModel.SaveCommand.SafeSubscribe(date =>
            {
                this.ReturnResult(date);
                Dismiss();
            }, this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.RequireView<TextView>(Resource.Id.dateOfBirth_title);
            var subtitle = view.RequireView<TextView>(Resource.Id.dateOfBirth_subtitle);
            var closeButton = view.RequireView<Button>(Resource.Id.dateOfBirth_close);
            var saveButton = view.RequireView<Button>(Resource.Id.dateOfBirth_save);
            var cancelButton = view.RequireView<Button>(Resource.Id.dateOfBirth_cancel);
            // Each list gets its own adapter and a vertical LinearLayoutManager; the adapters'
            // data sources are bound below.
            var years = CreateAdapter<YearSelectorItemViewModel>(view.RequireView<RecyclerView>(Resource.Id.dateOfBirth_years));
            var months = CreateAdapter<MonthSelectorItemViewModel>(view.RequireView<RecyclerView>(Resource.Id.dateOfBirth_months));
            var days = CreateAdapter<DaySelectorItemViewModel>(view.RequireView<RecyclerView>(Resource.Id.dateOfBirth_days));

            // Fixed texts are assigned once; the subtitle and the save button's state can change,
            // so they are bound.
            title.Text = ViewModel.ScreenTitle;
            closeButton.Text = ViewModel.CloseTitle;
            saveButton.Text = ViewModel.SaveButtonTitle;
            cancelButton.Text = ViewModel.CancelButtonTitle;

            new EBinding
            {
                () => subtitle.Text == ViewModel.ScreenSubtitle,
                () => saveButton.Enabled == ViewModel.IsSaveButtonEnabled,
                () => years.DataSource == (IList<YearSelectorItemViewModel>)ViewModel.YearsCollection,
                () => months.DataSource == (IList<MonthSelectorItemViewModel>)ViewModel.MonthsCollection,
                () => days.DataSource == (IList<DaySelectorItemViewModel>)ViewModel.AllDaysCollection,
                { closeButton, nameof(closeButton.Click), ViewModel.OnCloseButtonSelected },
                { saveButton, nameof(saveButton.Click), ViewModel.OnSaveButtonSelected },
                { cancelButton, nameof(cancelButton.Click), ViewModel.OnCancelButtonSelected },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// This is the shared setup for the three lists: every row uses date_selector_item and
        /// OnBindItem, and a tap hands the item and its position to that item's OnItemsSelected.
        /// </summary>
        private ObservableRecyclerAdapter<T, CachingViewHolder> CreateAdapter<T>(RecyclerView list)
            where T : BaseDateSelectorItemViewModel
        {
            var adapter = new ObservableRecyclerAdapter<T, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.date_selector_item,
                BindViewHolderDelegate = OnBindItem,
                ClickCallback = (holder, item, position) => item.OnItemsSelected(item, position),
            };
            list.SetLayoutManager(new LinearLayoutManager(Context));
            list.SetAdapter(adapter);
            return adapter;
        }

        /// <summary>
        /// The row shows its title, and follows its item's selection and, for months and days, whether
        /// it can be picked.
        /// </summary>
        private static void OnBindItem<T>(CachingViewHolder holder, T item, int position, CompositeDisposable disposable)
            where T : BaseDateSelectorItemViewModel
        {
            var title = holder.FindCachedView<TextView>(Resource.Id.date_selector_title);
            title.Text = item.Title;
            // The title text is set once, while selection is bound so it follows changes while the
            // row is shown.
            var binding = new EBinding { () => title.Selected == item.IsSelected };
            // Only items implementing IEnablable get the Enabled binding; for other items, Enabled
            // is left untouched.
            if (item is IEnablable enablable)
            {
                binding.Add(() => title.Enabled == enablable.IsEnabled);
            }

            // The binding joins the disposable passed in for this bind, so the adapter decides
            // when it ends.
            binding.AddTo(disposable);
        }
    }
}
