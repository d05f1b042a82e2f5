/*
 * Renders one check-box filter entry. Init looks up the check box and its container in the
 * inflated layout. DoBind first sets the container's vertical margins from the neighbouring
 * entries in the parent's Filters list. It then keeps the label and blocking overlay in step with
 * Filter and ties the check box to IsChecked. The subscription and the binding both go into
 * Disposables.
 */
using System;
using System.Reactive.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels.Filters;
using Lanmerio.Common.Extensions;
using EBind;

using Android.Views;

namespace Lanmerio.Android.Catalog.FilterItemViews
{
	internal sealed class CheckFilterItemView : BaseFilterItemView<ProductCheckFilterItemViewModel>
	{
		/// <summary>
		/// Vertical margins in dp. A run of consecutive check items sits flush, and BLOCK_MARGIN is
		/// added only where the run meets another kind of entry or a list edge.
		/// </summary>
		private const float COMMON_MARGIN = 0;
		private const float BLOCK_MARGIN = 12;

		private CheckBox _checkBox;
		private View _container;

		#region Constructors

		public CheckFilterItemView(Context context) : base(context)
		{ }

		public CheckFilterItemView(IntPtr javaReference, JniHandleOwnership transfer) :
			base(javaReference, transfer)
		{ }

		public CheckFilterItemView(Context context, IAttributeSet attrs) : base(context, attrs)
		{ }

		public CheckFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr) :
			base(context, attrs, defStyleAttr)
		{ }

		public CheckFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
			base(context, attrs, defStyleAttr, defStyleRes)
		{ }

		#endregion

		protected override int LayoutId => Resource.Layout.include_filter_check_item;

		protected override void Init(Context context, IAttributeSet attrs = null)
		{
			base.Init(context, attrs);

			_checkBox = View.RequireView<CheckBox>(Resource.Id.chb_filter);
			_container = View.RequireView<View>(Resource.Id.cl_container);
		}

		protected override void DoBind()
		{
			if(_container.LayoutParameters is ViewGroup.MarginLayoutParams lp && _parentViewModel != null)
			{
				// Example: for Filters [Radio, Check, Check, Multi], the item at index 1 gets 12dp
				// top and 0 bottom, and the item at index 2 gets 0 top and 12dp bottom. A null
				// neighbour at either end of the list also counts as another kind of entry.
				var index = _parentViewModel.Filters.IndexOf(ViewModel);
				var previous = index == 0 ? null : _parentViewModel.Filters[index - 1];
				var next = index == _parentViewModel.Filters.Count - 1 ? null : _parentViewModel.Filters[index + 1];

				var isPreviousOther = !(previous is ProductCheckFilterItemViewModel);
				var isNextOther = !(next is ProductCheckFilterItemViewModel);

				// When both neighbours are check items, the existing margins are left as they are.
				if(isPreviousOther || isNextOther)
				{
					lp.SetMargins(
						lp.LeftMargin,
						Converter.DpToPx(isPreviousOther ? BLOCK_MARGIN : COMMON_MARGIN),
						lp.RightMargin,
						Converter.DpToPx(isNextOther ? BLOCK_MARGIN : COMMON_MARGIN));

					_container.LayoutParameters = lp;
					RequestLayout();
				}
			}

            ViewModel.OnPropertyChanges(x => x.Filter)
                .StartWithDefault(ViewModel.Filter)
                .Subscribe(OnFilterUpdated)
                .AddTo(Disposables);

            var binding = new EBinding();
            binding.Add(EqualityFlag.Other);
            // Couples the check box's Checked state with the view model's IsChecked through an
            // EBind equality expression.
            binding.Add(() => _checkBox.Checked == ViewModel.IsChecked);
            binding.AddTo(Disposables);
        }

        private void OnFilterUpdated(Lanmerio.Common.Ecom.ProducModels.Filters.ProductFilter _)
        {
            _checkBox.Text = ViewModel.Filter.Name;
            // When Disabled is null, the block view is hidden.
            _blockView.Visibility = ViewModel.Filter?.Disabled?.ToVisibility() ?? ViewStates.Gone;
        }
	}
}
