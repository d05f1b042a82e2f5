using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.Search.Models;

namespace Lanmerio.Common.Ecom.Search
{
    /// <summary>
    /// A category offered for the query being typed, such as "milk in Dairy".
    /// </summary>
    public sealed class SearchCategoryRecomItemViewModel : ElementViewModel
    {
        public SearchCategoryRecomItemViewModel(SearchAutohintsResult result, string searchQuery, SearchAutohintCategory category)
        {
            Category = category;
            // The corrected query is offered when the server fixed a typo.
            Query = string.IsNullOrEmpty(result.Correction) ? searchQuery : result.Correction;
        }

        public SearchAutohintCategory Category { get; }

        public string Query { get; }

        public string CategoryName => Category.Name;

        public string CategoryCode => Category.Code;
    }
}
