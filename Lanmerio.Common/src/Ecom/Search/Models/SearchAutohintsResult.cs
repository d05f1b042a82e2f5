/*
 * Immutable holders for one autohints response. A response has the query it answers, an optional
 * correction and three lists of hints: popular queries with an amount, completions with a short
 * and a full text, and categories with an id, a code and a name. Nothing here validates or copies
 * the lists, so a null or shared list passed in is kept as it is.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.Search.Models
{
    /// <summary>
    /// Hints for a query being typed: popular queries, completions and matching categories.
    /// </summary>
    public sealed class SearchAutohintsResult
    {
        /// <summary>
        /// The lists are stored as given. Unlike SearchFilter, a null list is not replaced with an
        /// empty one.
        /// </summary>
        public SearchAutohintsResult(string query, string correction, List<SearchAutohintPopular> populars,
            List<SearchAutohintAutofill> autofills, List<SearchAutohintCategory> categories)
        {
            Query = query;
            Correction = correction;
            Populars = populars;
            Autofills = autofills;
            Categories = categories;
        }

        public string Query { get; }
        public string Correction { get; }
        public List<SearchAutohintPopular> Populars { get; }
        public List<SearchAutohintAutofill> Autofills { get; }
        public List<SearchAutohintCategory> Categories { get; }
    }

    public sealed class SearchAutohintPopular
    {
        public SearchAutohintPopular(string text, int amount)
        {
            Text = text;
            Amount = amount;
        }

        public string Text { get; }
        public int Amount { get; }
    }

    public sealed class SearchAutohintAutofill
    {
        public SearchAutohintAutofill(string text, string fullText)
        {
            Text = text;
            FullText = fullText;
        }

        public string Text { get; }
        public string FullText { get; }
    }

    public sealed class SearchAutohintCategory
    {
        public SearchAutohintCategory(long id, string code, string name)
        {
            Id = id;
            Code = code;
            Name = name;
        }

        public long Id { get; }
        public string Code { get; }
        public string Name { get; }
    }
}
