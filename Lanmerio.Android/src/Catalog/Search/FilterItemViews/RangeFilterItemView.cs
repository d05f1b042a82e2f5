/*
 * Binds a range filter row made of a title, a from field, a to field and a two-thumb slider. When
 * the Filter changes, the slider's bounds and selection are reset from the view model. After that,
 * EBind pushes SelectedMin and SelectedMax onto the slider and ties the text fields to their text
 * forms. User input comes back in two ways: slider thumb events write the selected value and call
 * RaiseFilterChanged, while a text field commits its value when it loses focus.
 */
using System;
using System.Reactive.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common.UiExtensions;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Search.FilterViewModels;
using Lanmerio.Common.Extensions;
using EBind;
using Xamarin.RangeSlider;

namespace Lanmerio.Android.Catalog.Search.FilterItemViews
{
    internal sealed class RangeFilterItemView : BaseFilterItemView<RangeFilterItemViewModel>

    {
        private TextView _title;
        private EditText _fromText;
        private EditText _toText;
        private RangeSliderControl _rangeSlider;

        public RangeFilterItemView(Context context) : base(context)
        {
        }

        public RangeFilterItemView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RangeFilterItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RangeFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }

        public RangeFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
            context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected override int LayoutId => Resource.Layout.view_filter_range;

        protected override void Init(Context context, IAttributeSet attrs = null)
        {
            base.Init(context, attrs);

            _title = View.RequireView<TextView>(Resource.Id.title);
            _fromText = View.RequireView<EditText>(Resource.Id.from_text);
            _toText = View.RequireView<EditText>(Resource.Id.to_text);
            _rangeSlider = View.RequireView<RangeSliderControl>(Resource.Id.range_slider);
        }

        protected override void DoBind()
        {
            ViewModel.OnPropertyChanges(vm => vm.Filter)
                .StartWithDefault()
                .Subscribe(_ =>
                {
                    _title.Text = ViewModel.Title;
                    // Bounds are set before the selected values, which sit inside them.
                    _rangeSlider.SetRangeValues(ViewModel.Min, ViewModel.Max);
                    _rangeSlider.SetSelectedMinValue(ViewModel.SelectedMin, false);
                    _rangeSlider.SetSelectedMaxValue(ViewModel.SelectedMax, false);

                    SetupDisabledState();
                })
                .AddTo(Disposables);
            new EBinding
                {
                    // NoInitialTrigger keeps these bindings from firing at creation, because the
                    // Filter subscription above has already positioned the slider.
                    EqualityFlag.NoInitialTrigger,
                    () => _rangeSlider.SetSelectedMinValue(ViewModel.SelectedMin, false),
                    () => _rangeSlider.SetSelectedMaxValue(ViewModel.SelectedMax, false),
                    EqualityFlag.NoInitialTrigger,
                    () => _fromText.Text == ViewModel.SelectedMinText,
                    () => _toText.Text == ViewModel.SelectedMaxText,
                }
                .AddTo(Disposables);


            // Each handler is attached now and its detach action is added to Disposables, so
            // disposing the bindings unsubscribes it.
            _rangeSlider.LowerValueChanged += new DisposableDelegate<EventHandler>(
                CheapestRangeSliderValueChanged, d => _rangeSlider.LowerValueChanged -= d).AddTo(Disposables);
            _rangeSlider.UpperValueChanged += new DisposableDelegate<EventHandler>(
                ExpensiveRangeSliderValueChanged, d => _rangeSlider.UpperValueChanged -= d).AddTo(Disposables);


            _fromText.FocusChange += new DisposableDelegate<EventHandler<View.FocusChangeEventArgs>>(
                CheapestFilterValueTextFocusChange, d => _fromText.FocusChange -= d).AddTo(Disposables);
            _toText.FocusChange += new DisposableDelegate<EventHandler<View.FocusChangeEventArgs>>(
                ExpensiveFilterValueTextFocusChange, d => _toText.FocusChange -= d).AddTo(Disposables);
        }

        /// <summary>
        /// Besides showing the block view, a disabled row drops the keyboard from both fields, so
        /// typing stops while the parent waits for a response or the filter is disabled.
        /// </summary>
        protected override void SetupDisabledState()
        {
            base.SetupDisabledState();
            if (IsDisabled)
            {
                _fromText.HideKeyboard(Context);
                _toText.HideKeyboard(Context);
            }
        }

        /// <summary>
        /// When the lower thumb moves, the selection is cast to int, stored as SelectedMin and
        /// announced through RaiseFilterChanged. The upper thumb handler below does the same for
        /// SelectedMax.
        /// </summary>
        private void CheapestRangeSliderValueChanged(object sender, EventArgs args)
        {
            ViewModel.SelectedMin = (int)_rangeSlider.GetSelectedMinValue();
            ViewModel.RaiseFilterChanged();
        }

        private void ExpensiveRangeSliderValueChanged(object sender, EventArgs args)
        {
            ViewModel.SelectedMax = (int)_rangeSlider.GetSelectedMaxValue();
            ViewModel.RaiseFilterChanged();
        }

        private void CheapestFilterValueTextFocusChange(object sender, View.FocusChangeEventArgs args)
        {
            // Only losing focus commits the typed minimum. Gaining focus does nothing.
            if (!args.HasFocus)
            {
                ViewModel.ApplyMinTextValue(true, true);
                this.HideKeyboard(Context);
            }
        }

        private void ExpensiveFilterValueTextFocusChange(object sender, View.FocusChangeEventArgs args)
        {
            // Mirror of the handler above, for the maximum field.
            if (!args.HasFocus)
            {
                ViewModel.ApplyMaxTextValue(true, true);
                this.HideKeyboard(Context);
            }
        }
    }
}
