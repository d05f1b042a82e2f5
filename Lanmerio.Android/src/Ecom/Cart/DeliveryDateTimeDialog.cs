/*
 * Runs a bottom sheet where the user picks a delivery date and then a time slot. Dates sit in a
 * horizontal row and slots in a three-column grid. Both lists are fed from observable collections
 * on the view model. Tapping a cell passes its item to the view model, and each cell recolours
 * itself whenever its IsSelected changes. The slot header is visible only while the slot
 * collection has entries. When SaveCommand emits, the result is handed back to the caller and the
 * sheet is hidden.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Helpers;
using Google.Android.Material.BottomSheet;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Lanmerio.Common.Extensions;
using Lanmerio.Android.Extensions;
using Color = Android.Graphics.Color;

namespace Lanmerio.Android.Ecom.Cart
{
    /// <summary>
    /// Spacing for the date row. The item at adapter position 0 gets MarginStart on its left, and
    /// every item gets Offset on its right. For example, with MarginStart 16 and Offset 8, the
    /// first date gets left 16 and right 8, and the others get only right 8. A view with no adapter
    /// position (-1) is treated like a non-first item.
    /// </summary>
    public class DeliveryDateDivider : RecyclerView.ItemDecoration
    {
        public int MarginStart { get; set; }
        public int Offset { get; set; }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var itemPosition = parent.GetChildAdapterPosition(view);
            if (itemPosition == 0)
            {
                outRect.Left = MarginStart;
            }

            outRect.Right = Offset;
        }
    }

    /// <summary>
    /// Spacing for the slot grid. Every cell gets Offset on its right and bottom, leaving the left
    /// and top untouched, so the gaps fall between columns and rows.
    /// </summary>
    public class DeliveryTimeDivider : RecyclerView.ItemDecoration
    {
        public int Offset { get; set; }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            outRect.Right = outRect.Bottom = Offset;
        }
    }

    class DeliveryDateTimeDialog : BaseBottomSheetDialogFragment<DeliveryDateTimeViewModel>
    {
        TextView _title;
        TextView _description;
        TextView _timeHeader;
        ObservableRecyclerAdapter<DeliveryDateItemViewModel, CachingViewHolder> _datesAdapter;
        ObservableRecyclerAdapter<DeliveryTimeItemViewModel, CachingViewHolder> _timeAdapter;
        protected override int LayoutId => Resource.Layout.DeliveryDateTimeDialog;

        public override int Theme => Resource.Style.AppTheme_DeliveryDateTimeDialog;

        public DeliveryDateTimeDialog(Func<DeliveryDateTimeViewModel.Parameter, DeliveryDateTimeViewModel> newViewModel) : base((thisFragment) =>
        {
            return newViewModel.Invoke(thisFragment.NavParam<DeliveryDateTimeViewModel.Parameter>());
        })
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Hopped to the main thread because the handler touches the sheet's behaviour. The
            // result is returned before the sheet is hidden, and the subscription ends when the
            // fragment is destroyed.
            ViewModel.SaveCommand
                .ObserveOn(MainThread.Scheduler)
                .Subscribe((result) =>
                {
                    this.ReturnResult(result);
                    // Setting the bottom sheet to its hidden state slides it away, which closes
                    // the dialog.
                    this.Behavior!.State = (int)BottomSheetBehavior.StateHidden;
                })
                .AutoDispose(this, Lifecycle.Event.OnDestroy);
        }

        /// <summary>
        /// The dates in a row, the chosen date's slots below them with their header, and the save
        /// (enabled once a date and a slot are chosen) and clear buttons.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _title = view.RequireView<TextView>(Resource.Id.deliveryDateTimeTitle);
            _description = view.RequireView<TextView>(Resource.Id.deliveryDateTimeDescription);
            _timeHeader = view.RequireView<TextView>(Resource.Id.deliveryDateTimeTimeHeader);
            var datesRecyclerView = view.RequireView<RecyclerView>(Resource.Id.deliveryDateTimeDates);
            var timesRecyclerView = view.RequireView<RecyclerView>(Resource.Id.deliveryDateTimeTimes);
            var saveButton = view.RequireView<Button>(Resource.Id.deliveryDateTimeSaveButton);
            var clearButton = view.RequireView<Button>(Resource.Id.deliveryDateTimeClearButton);

            _title.Text = ViewModel.DateTitle;
            _description.Text = ViewModel.ReceiveTimeSubTitleString;
            _timeHeader.Text = ViewModel.ReceiveTimeTitleString;
            saveButton.Text = ViewModel.SaveButtonText;
            clearButton.Text = ViewModel.ClearButtonText;

            // Dates scroll sideways in one row, while slots wrap into three columns.
            datesRecyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
            timesRecyclerView.SetLayoutManager(new GridLayoutManager(Context, 3));
            _datesAdapter = new ObservableRecyclerAdapter<DeliveryDateItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.delivery_date_cell,
                DataSource = ViewModel.DeliveryDates,
                BindViewHolderDelegate = BindDate
            };
            _timeAdapter = new ObservableRecyclerAdapter<DeliveryTimeItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.delivery_time_cell,
                DataSource = ViewModel.DeliveryTimes,
                BindViewHolderDelegate = BindTime
            };
            datesRecyclerView.SetAdapter(_datesAdapter);
            timesRecyclerView.SetAdapter(_timeAdapter);

            // Collection-changed events only report later changes, so CheckHeader is also called
            // once directly to match the header to the initial slot count. The subscription is
            // tied to the view lifecycle because it touches _timeHeader.
            ViewModel.DeliveryTimes.CollectionChangedAsObservable()
                .ObserveOn(MainThread.Scheduler)
                .SafeSubscribe(_ => CheckHeader(), ViewLifecycleOwner);
            CheckHeader();

            // The first entry keeps saveButton.Enabled in step with CanSave. The other two forward
            // clicks to Save and Clear.
            new EBind.EBinding
            {
                () => saveButton.Enabled == ViewModel.CanSave,
                { saveButton, nameof(saveButton.Click), ViewModel.Save },
                { clearButton, nameof(clearButton.Click), ViewModel.Clear },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            // The header is released with the view. CheckHeader reads it, and its only caller
            // after this point is the view-scoped subscription, which ends with the view.
            _timeHeader = null;
        }

        private void CheckHeader()
        {
            // An empty slot list (Count 0) hides the header; one or more slots show it.
            _timeHeader.Visibility = (ViewModel.DeliveryTimes.Count > 0).BoolToVisible();
        }

        /// <summary>
        /// The click binding and the selection subscription are added to the disposable the adapter
        /// passes for this binding, not to the fragment.
        /// </summary>
        private void BindDate(CachingViewHolder viewHolder, DeliveryDateItemViewModel item, int index, CompositeDisposable disposable)
        {
            var root = viewHolder.ItemView;
            var dayOfWeek = viewHolder.FindCachedView<TextView>(Resource.Id.dayOfWeek);
            var date = viewHolder.FindCachedView<TextView>(Resource.Id.date);

            dayOfWeek.Text = item.DayOfWeek;
            date.Text = item.DayOfMonth;

            new EBind.EBinding
            {
                { root, nameof(root.Click), () =>
                    {
                        ViewModel.OnDateSelected(item);
                    }
                }
            }
            .AddTo(disposable);

            // StartWith emits the current IsSelected value first, so a freshly bound or recycled
            // cell shows the right state at once instead of waiting for the next change.
            item.OnPropertyChanges(x => x.IsSelected)
                .StartWith(item.IsSelected)
                .ObserveOn(MainThread.Scheduler)
                .Subscribe((selected) =>
                {
                    UpdateView(selected, root, dayOfWeek, date);
                })
                .AddTo(disposable);
        }

        /// <summary>
        /// Same pattern as BindDate, with one text view. Clicks go to OnTimeSelected, and the cell
        /// repaints from the slot's own IsSelected.
        /// </summary>
        private void BindTime(CachingViewHolder viewHolder, DeliveryTimeItemViewModel item, int index, CompositeDisposable disposable)
        {
            var root = viewHolder.ItemView;
            var time = viewHolder.FindCachedView<TextView>(Resource.Id.timeRange);

            time.Text = item.TimeRange;

            new EBind.EBinding
            {
                { root, nameof(root.Click), () =>
                    {
                        ViewModel.OnTimeSelected(item);
                    }
                }
            }
            .AddTo(disposable);

            item.OnPropertyChanges(x => x.IsSelected)
                .StartWith(item.IsSelected)
                .ObserveOn(MainThread.Scheduler)
                .Subscribe((selected) =>
                {
                    UpdateView(selected, root, time);
                })
                .AddTo(disposable);
        }

        /// <summary>
        /// A selected cell gets the button_primary_2 background with colorButtonPrimary2Text.
        /// Otherwise it gets button_primary_3 with colorSecondaryTextPure. The params array lets a
        /// date cell recolour two labels and a slot cell one.
        /// </summary>
        private void UpdateView(bool isSelected, View root, params TextView[] textViews)
        {
            root.Background = ContextCompat.GetDrawable(Context, isSelected ? Resource.Drawable.button_primary_2 : Resource.Drawable.button_primary_3);
            var colorValue = ContextCompat.GetColor(Context, isSelected ? Resource.Color.colorButtonPrimary2Text : Resource.Color.colorSecondaryTextPure);
            var color = new Color(colorValue);
            foreach (var textView in textViews)
            {
                textView.SetTextColor(color);
            }
        }
    }
}
