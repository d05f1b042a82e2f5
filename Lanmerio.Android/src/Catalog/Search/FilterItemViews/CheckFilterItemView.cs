/*
 * Binds a checkbox row for one check filter. Its label follows the filter's name, its checked
 * state is tied to IsChecked, and its vertical margins depend on its neighbours in the parent's
 * filter list. Consecutive check rows form a block with extra spacing above the first and below
 * the last, so _parentViewModel must be set before DoBind runs.
 */
using System;
using System.Reactive.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Search.FilterViewModels;
using Lanmerio.Common.Extensions;
using EBind;

namespace Lanmerio.Android.Catalog.Search.FilterItemViews
{
    public sealed class CheckFilterItemView : BaseFilterItemView<CheckFilterItemViewModel>
    {
        /// <summary>
        /// Spacing in dp between rows inside a block. BLOCK_MARGIN goes above the first check row
        /// of a run and below the last.
        /// </summary>
        private const float COMMON_MARGIN = 0f;
        private const float BLOCK_MARGIN = 12f;

        private CheckBox _checkBox;
        private View _container;

        public CheckFilterItemView(Context context) : base(context)
        {
        }

        public CheckFilterItemView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CheckFilterItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CheckFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }

        public CheckFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
            context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected override int LayoutId => Resource.Layout.view_filter_check;

        protected override void Init(Context context, IAttributeSet attrs)
        {
            base.Init(context, attrs);

            _checkBox = View.RequireView<CheckBox>(Resource.Id.check_box);
            _container = View.RequireView<View>(Resource.Id.container);
        }

        protected override void DoBind()
        {
            // Margins are adjusted only when the container's layout params support them.
            if (_container.LayoutParameters is ViewGroup.MarginLayoutParams container)
            {
                // A missing neighbour at index 0 or the last index counts as a non-check row.
                // Example: filters [Range, CheckA, CheckB, CheckC, Radio] give CheckA a top of
                // 12dp and a bottom of 0, and CheckC a top of 0 and a bottom of 12dp. A lone check
                // row between other rows gets 12dp on both sides.
                int index = _parentViewModel.Filters.IndexOf(ViewModel);
                var prevVm = index == 0 ? null : _parentViewModel.Filters[index - 1];
                var nextVm = index == _parentViewModel.Filters.Count - 1 ? null : _parentViewModel.Filters[index + 1];

                bool isFirstCheckFilter = !(prevVm is CheckFilterItemViewModel);
                bool isLastCheckFilter = !(nextVm is CheckFilterItemViewModel);

                // A check row with check rows on both sides keeps its margins as they already are.
                if (isFirstCheckFilter || isLastCheckFilter)
                {
                    container.SetMargins(
                        container.LeftMargin,
                        (isFirstCheckFilter ? BLOCK_MARGIN : COMMON_MARGIN).DpToPx(),
                        container.RightMargin,
                        (isLastCheckFilter ? BLOCK_MARGIN : COMMON_MARGIN).DpToPx()
                    );

                    // Reassigning the params and requesting layout makes the changed margins take
                    // effect.
                    _container.LayoutParameters = container;
                    RequestLayout();
                }
            }

            // StartWithDefault runs the update once at bind time. Later Filter changes refresh the
            // label and re-evaluate the disabled state.
            ViewModel.OnPropertyChanges(vm => vm.Filter)
                .StartWithDefault()
                .Subscribe(_ =>
                {
                    _checkBox.Text = ViewModel.Filter.Name;
                    SetupDisabledState();
                })
                .AddTo(Disposables);

            new EBinding
                {
                    // Two-way: the filter's state is shown when the row is bound, and the user's
                    // taps reach the view model.
                    EqualityFlag.TwoWay,
                    () => _checkBox.Checked == ViewModel.IsChecked,
                }
                .AddTo(Disposables);
        }
    }
}
