/*
 * Immutable row for one recommendation carousel. It keeps both the Product list and the item view
 * models built from it. Products feeds the show-all list and lets a failed reload rebuild fresh
 * items. Items are the per-product view models. ShevronVisible comes from the request's chevron
 * flag, or from the kept row on a failed reload.
 */
using System.Collections.Generic;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;

namespace Lanmerio.Common.Recommendations.ViewModels
{
    /// <summary>
    /// One titled carousel of recommended products.
    /// </summary>
    public class RecommendationBlockItemViewModel
    {
        public RecommendationBlockItemViewModel(string title, string requestId, IReadOnlyList<Product> products,
            IReadOnlyList<ProductItemViewModel> items, bool shevronVisible)
        {
            Title = title;
            RequestId = requestId;
            Products = products;
            Items = items;
            ShevronVisible = shevronVisible;
        }

        public string Title { get; }

        public string RequestId { get; }

        public IReadOnlyList<Product> Products { get; }

        public IReadOnlyList<ProductItemViewModel> Items { get; }

        public bool ShevronVisible { get; }
    }
}
