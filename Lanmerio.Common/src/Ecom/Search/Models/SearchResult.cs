using System.Collections.Generic;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.Search.Models
{
    /// <summary>
    /// A search answer: products grouped by category, the filters that apply to them, the filters
    /// already chosen and the sort used.
    /// </summary>
    public class SearchResult
    {
        public Dictionary<string, CategoryWithProduct> Items { get; set; } = new Dictionary<string, CategoryWithProduct>();
        public List<SearchFilter> Filters { get; set; } = new List<SearchFilter>();
        public Dictionary<string, object> SelectedFilters { get; set; } = new Dictionary<string, object>();
        public string Sort { get; set; }
        public int Count { get; set; }
    }
}
