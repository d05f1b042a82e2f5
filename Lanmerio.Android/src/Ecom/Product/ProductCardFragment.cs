/*
 * Shows a product card whose view model is built from a navigation parameter carried by the
 * fragment, fills in the product text once the view exists, and sends back presses to the view
 * model. When the view model emits a result through its navigate-back-with-result command, the
 * fragment returns that result to the caller and pops itself off the parent back stack. The
 * back-press callback is created in OnCreate and toggled in OnHiddenChanged, so the latter relies
 * on OnCreate having run first.
 */
using System;
using Android.Widget;
using AndroidX.Activity;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Common.Ecom.ViewModels;
using Lanmerio.Common.Sample;
using System.Reactive.Linq;

namespace Lanmerio.Android.Ecom.Product
{
    internal class ProductCardFragment : BaseFragment<ProductCardViewModel>
    {
        private OnBackPressedCallback? _backPressCallback;
        
        public ProductCardFragment(Func<ProductCardViewModel.Parameter, ProductCardViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<ProductCardViewModel.Parameter>())) {}
        
        protected override int LayoutId => Resource.Layout.ProductCartLayout;

        public override void OnCreate(global::Android.OS.Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Registering with this fragment as lifecycle owner ties the callback to the
            // fragment's lifecycle instead of the activity's.
            _backPressCallback = RequireActivity().OnBackPressedDispatcher.AddCallback(this, ViewModel.NavigateBackClick);
            
            ViewModel.NavigateBackWithResultCommand.Subscribe(OnNavigateBackToHome).AutoDispose(this, Lifecycle.Event.OnDestroy);;
        }

        private void OnNavigateBackToHome(SampleViewModel.ProductResult result)
        {
            this.ReturnResult(result);
            ParentFragmentManager.PopBackStack();
        }

        public override void OnViewCreated(global::Android.Views.View view, global::Android.OS.Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var productText = view.FindViewById<TextView>(Resource.Id.productText);
            productText.Text = ViewModel.ProductText;
        }

        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            // A hidden card stops intercepting back presses, and a shown card resumes doing so;
            // the null-forgiving operator assumes OnCreate already set the callback.
            _backPressCallback!.Enabled = !hidden;
        }
    }
}
