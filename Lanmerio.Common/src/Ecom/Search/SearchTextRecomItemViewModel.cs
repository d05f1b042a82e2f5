using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.Search.Models;

namespace Lanmerio.Common.Ecom.Search
{
    /// <summary>
    /// A popular query offered while the shopper types.
    /// </summary>
    public sealed class SearchTextRecomItemViewModel : ElementViewModel
    {
        private readonly SearchAutohintPopular _item;

        public SearchTextRecomItemViewModel(SearchAutohintPopular item)
        {
            _item = item;
        }

        public string Text => _item.Text;
    }
}
