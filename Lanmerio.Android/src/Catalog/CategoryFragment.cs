using System;
using Android.OS;
using Android.Views;
using Lanmerio.Android.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Products.ViewModels;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// A catalogue category opened by a deeplink. The nav parameter is pushed into the data broker,
    /// and the view model redeems the token.
    /// </summary>
    internal class CategoryFragment : BaseToolbarFragment<CategoryViewModel>
    {
        public CategoryFragment(Func<BrokerToken, CategoryViewModel> newViewModel, IDataBroker dataBroker)
            : base(f => newViewModel(dataBroker.Push(f.RequireNavParam<CategoryViewModel.Parameter>())))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_category;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            ToolbarTitle = ViewModel.Title;
        }
    }
}
