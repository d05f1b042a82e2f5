using Lanmerio.Common.Base;

namespace Lanmerio.Common.Ecom.Search
{
    /// <summary>
    /// One earlier search query in the search form's history list.
    /// </summary>
    public sealed class SearchFormHistoryItemViewModel : ElementViewModel
    {
        public SearchFormHistoryItemViewModel(string query)
        {
            Text = query;
        }

        public string Text { get; }
    }
}
