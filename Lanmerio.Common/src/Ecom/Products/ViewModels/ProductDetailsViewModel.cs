using System;
using System.Collections.Generic;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Products.ViewModels
{
    /// <summary>
    /// The product card screen. The screen itself is ProductDetailsViewModel_D; this adds opening
    /// a product by its gima id, as bought in a store (offline purchase) or linked from the web.
    /// </summary>
    public class ProductDetailsViewModel : ProductDetailsViewModel_D
    {
        public ProductDetailsViewModel(Parameter parameter,
            Func<List<string>, ForCase, ContentLoader> loaderFactory,
            DefaultErrorTranslator errorTranslator,
            IEcomContext ecomContext)
            : base(parameter, (breadcrumbs, forCase) =>
            {
                var loader = loaderFactory(breadcrumbs, forCase);
                loader.GimaId = parameter.GimaId;
                loader.Channel = parameter.OfflinePurchase ? "offline" : "online";
                return loader;
            }, errorTranslator, ecomContext)
        {
        }

        public new class Parameter : ProductDetailsViewModel_D.Parameter
        {
            [JsonConstructor]
            public Parameter()
            {
            }

            public Parameter(Product product, ForCase forCase = ForCase.Default) : base(product, forCase)
            {
            }

            public Parameter(string productCode) : base(productCode)
            {
            }

            /// <summary>
            /// Either may be null; with only the gima id the product is looked up by it (the code is
            /// then empty).
            /// </summary>
            public Parameter(string productCode, string gimaId) : base(productCode ?? string.Empty)
            {
                GimaId = gimaId;
            }

            public string GimaId { get; set; }

            /// <summary>
            /// The product was bought in a store, so it is looked up in the offline channel.
            /// </summary>
            public bool OfflinePurchase { get; set; }
        }
    }
}
