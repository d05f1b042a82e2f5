/*
 * Hosts a sample screen whose input, search result and message texts are bound to SampleViewModel,
 * and a tap on the message text asks the view model to navigate. When the view model emits a
 * product parameter, the fragment hides itself and adds a ProductCardFragment on the back stack.
 * The product card's result comes back through OnResult and is forwarded to the view model.
 */
using System;
using Android.Runtime;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Ecom.Product;
using Lanmerio.Common.Ecom.ViewModels;
using Lanmerio.Common.Sample;
using System.Reactive.Linq;

namespace Lanmerio.Android.Sample
{
    /// <summary>
    /// Gives the managed class a fixed Java class name, which Android uses when it recreates the
    /// fragment.
    /// </summary>
    [Register("lanmerio.Android.Sample.SampleFragment")]
    internal class SampleFragment : BaseFragment<SampleViewModel>, IFragmentResultReceiver<SampleViewModel.ProductResult>
    {
        public SampleFragment(Func<Fragment, SampleViewModel> newViewModel) : base(newViewModel) {}

        protected override int LayoutId => Resource.Layout.SampleLayout;

        public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            // Disposed at the fragment's OnDestroy, so navigation requests are handled across view
            // recreations.
            ViewModel.NavigateNextForResultCommand.Subscribe(NavigateNextForResult).AutoDispose(this, Lifecycle.Event.OnDestroy);
        }

        public void OnResult(int requestCode, SampleViewModel.ProductResult value)
        {
            ViewModel.OnProductResult(value);
        }

        public override void OnViewCreated(global::Android.Views.View view, global::Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            
            var homeFragmentMessage = view.FindViewById<TextView>(Resource.Id.homeFragmentMessage);
            var input = view.FindViewById<EditText>(Resource.Id.input);
            var output = view.FindViewById<TextView>(Resource.Id.output);
            
            var b = new EBind.EBinding();
            b.Add(() => input.Text == ViewModel.SearchText);
            b.Add(EBind.EqualityFlag.Invalidate);
            b.Add(() => output.Text == ViewModel.SearchResultText);
            b.Add(() => homeFragmentMessage.Text == ViewModel.TextToBindFromNonUiThread);
            
            // Tapping the message text calls NavigateNextClick, which can lead to
            // NavigateNextForResultCommand emitting.
            b.Add(homeFragmentMessage, nameof(homeFragmentMessage.Click), ViewModel.NavigateNextClick);
            
            // Disposed with the view lifecycle, because these views are replaced each time the
            // fragment's view is recreated.
            b.AutoDispose(ViewLifecycleOwner, Lifecycle.Event.OnDestroy);
        }

        private void NavigateNextForResult(ProductCardViewModel.Parameter parameter)
        {
            // Hiding instead of replacing keeps this fragment and its view alive; popping the back
            // stack, as ProductCardFragment does after returning its result, shows it again. The
            // card is added with this fragment as target and request code 123.
            ParentFragmentManager.BeginTransaction()
                .Hide(this)
                .Add<ProductCardFragment>(this, parameter.ToNavBundle(), 123)
                .AddToBackStack(null)
                .Commit();
        }
    }
}
