/*
 * Immutable reply to a filter request: the filters, the redirects, the product count and the
 * selected filters keyed by string with untyped values. The arrays and the dictionary are stored
 * as passed, so later changes by the caller show through.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.ProducModels.Filters
{
    public sealed class ProductFilterResult
    {
        public ProductFilterResult(ProductFilter[] filters, RequestRedirect[] redirects, int productCounter,
            Dictionary<string, object> selectedFilters)
        {
            Filters = filters;
            Redirects = redirects;
            ProductCounter = productCounter;
            SelectedFilters = selectedFilters;
        }

        public ProductFilter[] Filters { get; }
        public RequestRedirect[] Redirects { get; }
        public int ProductCounter { get; }
        public Dictionary<string, object> SelectedFilters { get; }
    }
}
