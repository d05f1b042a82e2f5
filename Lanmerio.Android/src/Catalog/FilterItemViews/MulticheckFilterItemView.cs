/*
 * Renders a multi-check filter entry as a title row. DoBind shows the current filter's name and
 * blocking state and refreshes them whenever the view model's Filter changes. A tap on the row
 * triggers OpenMultiCheckCommand, with this entry's view model as the argument. The subscription
 * and the click binding both go into Disposables.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels.Filters;
using Lanmerio.Common.Extensions;
using System;
using System.Reactive.Linq;

namespace Lanmerio.Android.Catalog.FilterItemViews
{
	internal sealed class MulticheckFilterItemView : BaseFilterItemView<ProductMultiCheckFilterItemViewModel>
	{
		private TextView _title;

		#region Constructors

		public MulticheckFilterItemView(Context context) : base(context)
		{ }

		public MulticheckFilterItemView(IntPtr javaReference, JniHandleOwnership transfer) :
			base(javaReference, transfer)
		{ }

		public MulticheckFilterItemView(Context context, IAttributeSet attrs) : base(context, attrs)
		{ }

		public MulticheckFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr) :
			base(context, attrs, defStyleAttr)
		{ }

		public MulticheckFilterItemView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
			base(context, attrs, defStyleAttr, defStyleRes)
		{ }

		#endregion

		protected override int LayoutId => Resource.Layout.include_filter_multi_check_item;

		protected override void Init(Context context, IAttributeSet attrs = null)
		{
			base.Init(context, attrs);

			_title = View.RequireView<TextView>(Resource.Id.tv_title);
		}

		protected override void DoBind()
		{
            // Seeded with the current Filter so the row is filled at bind time, not only after the
            // next change.
            ViewModel.OnPropertyChanges(x => x.Filter)
                .StartWithDefault(ViewModel.Filter)
                .Subscribe(OnFilterUpdated)
                .AddTo(Disposables);

			var binding = new EBind.EBinding();
			binding.Add(View, nameof(View.Click), () => ViewModel.OpenMultiCheckCommand.Trigger(ViewModel));
			binding.AddTo(Disposables);
		}

        /// <summary>
        /// The emitted value is ignored, and the view model's current Filter is read instead.
        /// </summary>
        private void OnFilterUpdated(Lanmerio.Common.Ecom.ProducModels.Filters.ProductFilter _)
        {
            _title.Text = ViewModel.Filter.Name;
            // Shown or hidden from Filter.Disabled, and a null Disabled hides the block view.
            _blockView.Visibility = ViewModel.Filter?.Disabled?.ToVisibility() ?? ViewStates.Gone;
        }
    }
}
