/*
 * Shows up to three promotional badges side by side, each a container with a label. The
 * constructor inflates the layout into this view and keeps the containers and labels. Bind ties
 * them to a SalesIconsViewModel through EBind, hiding each container from its flag and filling its
 * label. Bind can be called again for another item and replaces the earlier bindings.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails;
using Lanmerio.Common.Extensions;
using EBind;

namespace Lanmerio.Android.Catalog.ProductDetails
{
    /// <summary>
    /// Вью с иконками по акции (новинка, бесплатное хранение, скидка)
    /// </summary>
    public sealed class SalesIconsView : LinearLayout
    {
        private readonly ConstraintLayout _newProductLayout;
        private readonly TextView _newProductTextView;

        private readonly ConstraintLayout _cashbackLayout;
        private readonly TextView _cashbackTextView;

        private readonly ConstraintLayout _discountLayout;
        private readonly TextView _discountTextview;

        /// <summary>
        /// Holds the bindings of the current Bind call; it is emptied at the start of each call and
        /// also handed to the caller.
        /// </summary>
        private readonly CompositeDisposable _disposables = new CompositeDisposable();

        public SalesIconsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Inflating with this as root attaches the layout's views to this view, so the lookups
            // below search its own children.
            Inflate(context, Resource.Layout.sales_icons_view, this);
            Orientation = Orientation.Horizontal;

            _newProductLayout = this.RequireView<ConstraintLayout>(Resource.Id.newProductLayout);
            _newProductTextView = this.RequireView<TextView>(Resource.Id.newProductTextView);

            _cashbackLayout = this.RequireView<ConstraintLayout>(Resource.Id.cashbackLayout);
            _cashbackTextView = this.RequireView<TextView>(Resource.Id.cashbackTextView);

            _discountLayout = this.RequireView<ConstraintLayout>(Resource.Id.discountLayout);
            _discountTextview = this.RequireView<TextView>(Resource.Id.discountTextView);
        }

        public void Bind(SalesIconsViewModel vm, ICollection<IDisposable> disposables)
        {
            // Из-за того, что метод вызывается несколько раз для разных item-ов,
            // байды создаются за раз, нужно очиищать
            _disposables.Clear();

            // By now Clear has disposed the previous item's binding, so only the one built here
            // updates these views. Each expression sets the view property on the left from the
            // view-model value on the right.
            var binding = new EBinding();
            binding.Add(() => _newProductLayout.Visibility == Converter.BoolToVisible(vm.IsNewProductVisible));
            binding.Add(() => _cashbackLayout.Visibility == Converter.BoolToVisible(vm.IsCashbackVisible));
            binding.Add(() => _discountLayout.Visibility == Converter.BoolToVisible(vm.IsDiscountVisible));

            binding.Add(() => _newProductTextView.Text == vm.NewProductText);
            binding.Add(() => _cashbackTextView.Text == vm.CashbackText);
            binding.Add(() => _discountTextview.Text == vm.DiscountText);

            binding.AddTo(_disposables);
            
            // Passes the set on to the caller's collection, so the caller's own cleanup reaches
            // these bindings too.
            disposables.AddCollection(_disposables);
        }
    }
}
