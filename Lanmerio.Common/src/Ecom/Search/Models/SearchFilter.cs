/*
 * Describes one search filter as received: its name, code, type, sort position, optional bounds
 * and disabled flag, and for choice filters its options, each with a name, code, disabled flag and
 * counter. The filter pickers turn each option into a row, using its name as the title, its
 * counter as the shown number and its code as the selected value.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.Search.Models
{
    public sealed class SearchFilter
    {
        public SearchFilter(string name, string code, SearchFilterType type, int sort, int? min, int? max, bool? disabled,
            List<SearchFilterMultiItem> items)
        {
            Name = name;
            Code = code;
            Type = type;
            Sort = sort;
            Min = min;
            Max = max;
            Disabled = disabled;
            // A null list becomes empty, so the pickers can project Items without a null check.
            Items = items ?? new List<SearchFilterMultiItem>();
        }

        public string Name { get; }
        public string Code { get; }
        public SearchFilterType Type { get; }
        public int Sort { get; }
        public int? Min { get; }
        public int? Max { get; }
        public bool? Disabled { get; }
        public List<SearchFilterMultiItem> Items { get; }
    }

    public sealed class SearchFilterMultiItem
    {
        public SearchFilterMultiItem(string name, string code, bool disabled, int counter)
        {
            Name = name;
            Code = code;
            Disabled = disabled;
            Counter = counter;
        }

        public string Name { get; }
        public string Code { get; }
        public bool Disabled { get; }
        public int Counter { get; }
    }
}
