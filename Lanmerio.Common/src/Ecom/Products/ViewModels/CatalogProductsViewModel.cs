using System;
using System.Collections.Generic;
using Lanmerio.Common.Analytics.YandexAppMetrica.DataStores;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;

namespace Lanmerio.Common.Ecom.Products.ViewModels
{
    /// <summary>
    /// The product list as opened from a deeplink or the new year game; the screen itself is
    /// ProductsViewModel, whose Parameter it takes.
    /// </summary>
    public class CatalogProductsViewModel : ProductsViewModel
    {
        public CatalogProductsViewModel(BrokerToken brokerToken,
            IProductsManager productsManager,
            IErrorTranslator errorTranslator,
            Func<Product, ICollection<IDisposable>, ProductItemViewModel> itemFactory,
            ProductsListDataStore productsListDataStore,
            AdminTool.IAdminContext adminContext)
            : base(brokerToken, productsManager, errorTranslator, itemFactory, productsListDataStore, adminContext)
        {
        }
    }
}
