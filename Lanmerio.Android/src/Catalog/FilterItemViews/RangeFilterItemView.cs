/*
 * Shows a numeric range filter as a title, a two-thumb slider and two text fields, all tied to a
 * ProductRangeFilterItemViewModel. Init looks up the child views, and DoBind relies on those
 * fields being set. When the view model's Filter property changes, the title, slider bounds,
 * selection and block overlay are refreshed. Moving a slider thumb writes an integer back to the
 * view model and raises a filter change. Text typed into the fields is pushed to the view model
 * and applied when a field loses focus, and every subscription is added to Disposables.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common.UiExtensions;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels.Filters;
using EBind;
using Xamarin.RangeSlider;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Android.Catalog.FilterItemViews
{
    internal sealed class RangeFilterItemView : BaseFilterItemView<ProductRangeFilterItemViewModel>
    {
        private RangeSliderControl _rangeSlider;

        private TextView _title;
        private EditText _fromText;
        private EditText _toText;

        public RangeFilterItemView(Context context) : base(context)
        {
        }

        public RangeFilterItemView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RangeFilterItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RangeFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public RangeFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected override int LayoutId => Resource.Layout.catalog_filters_item_view;

        /// <summary>
        /// Each RequireView lookup uses an id from the layout named by LayoutId, so that layout
        /// must contain all four views.
        /// </summary>
        protected override void Init(Context context, IAttributeSet attrs = null)
        {
            base.Init(context, attrs);

            _title = View.RequireView<TextView>(Resource.Id.catalog_filters_item_view_title);
            _fromText = View.RequireView<EditText>(Resource.Id.catalog_filters_item_view_from);
            _toText = View.RequireView<EditText>(Resource.Id.catalog_filters_item_view_to);
            _rangeSlider = View.RequireView<RangeSliderControl>(Resource.Id.catalog_filters_item_view_range);
        }

        protected override void DoBind()
        {
            var vm = ViewModel;

            vm.OnPropertyChanges(x => x.Filter).StartWithDefault().Subscribe(x =>
            {
                // Bounds are set before the selected values so that the selection lands inside the
                // new range.
                _title.Text = ViewModel.Title;
                _rangeSlider.SetRangeValues(ViewModel.Min, ViewModel.Max);
                _rangeSlider.SetSelectedMinValue((float)ViewModel.SelectedMin, false);
                _rangeSlider.SetSelectedMaxValue((float)ViewModel.SelectedMax, false);
                // If Filter or its Disabled value is null, the block overlay is hidden with Gone;
                // otherwise Disabled's ToVisibility result decides.
                _blockView.Visibility = ViewModel.Filter?.Disabled?.ToVisibility() ?? ViewStates.Gone;
            }).AddTo(Disposables);

            var bindings = new EBinding();

            // The EqualityFlag added here applies to the bindings that follow, so the slider only
            // reads SelectedMin and SelectedMax from the view model.
            bindings.Add(EqualityFlag.OneWay);
            bindings.Add(() => _rangeSlider.SetSelectedMinValue((float)ViewModel.SelectedMin, false));
            bindings.Add(() => _rangeSlider.SetSelectedMaxValue((float)ViewModel.SelectedMax, false));

            // From here the bindings run toward the view model: the field text is copied into
            // SelectedMinText and SelectedMaxText, never back into the fields.
            bindings.Add(EqualityFlag.OneWayToSource);
            bindings.Add(() => _fromText.Text == ViewModel.SelectedMinText);
            bindings.Add(() => _toText.Text == ViewModel.SelectedMaxText);

            bindings.AddTo(Disposables);

            EventHandler minChanged = (sender, args) =>
            {
                // The float-to-int cast truncates, so a thumb at 12.7 stores 12.
                ViewModel.SelectedMin = (int)_rangeSlider.GetSelectedMinValue();
                ViewModel.RaiseFilterChanged();
            };
            // DisposableDelegate pairs the handler with its unsubscribe action, so disposing
            // Disposables detaches it from the slider.
            _rangeSlider.LowerValueChanged += new DisposableDelegate<EventHandler>(minChanged, d => _rangeSlider.LowerValueChanged -= d).AddTo(Disposables);

            EventHandler maxChanged = (sender, args) =>
            {
                ViewModel.SelectedMax = (int)_rangeSlider.GetSelectedMaxValue();
                ViewModel.RaiseFilterChanged();
            };
            _rangeSlider.UpperValueChanged += new DisposableDelegate<EventHandler>(maxChanged, d => _rangeSlider.UpperValueChanged -= d).AddTo(Disposables);

            EventHandler<View.FocusChangeEventArgs> minTextChanged = (sender, args) =>
            {
                // Only losing focus applies the typed value; gaining focus does nothing.
                if (!args.HasFocus)
                {
                    ViewModel.ApplyMinTextValue(true, true);
                    this.HideKeyboard(Context);
                }
            };
            _fromText.FocusChange += new DisposableDelegate<EventHandler<View.FocusChangeEventArgs>>(minTextChanged, d => _fromText.FocusChange -= d).AddTo(Disposables);

            EventHandler<View.FocusChangeEventArgs> maxTextChanged = (sender, args) =>
            {
                if (!args.HasFocus)
                {
                    // Mirrors the min field: the max text is applied and the keyboard hidden when
                    // the field loses focus.
                    ViewModel.ApplyMaxTextValue(true, true);
                    this.HideKeyboard(Context);
                }
            };
            _toText.FocusChange += new DisposableDelegate<EventHandler<View.FocusChangeEventArgs>>(maxTextChanged, d => _toText.FocusChange -= d).AddTo(Disposables);
        }
    }
}
