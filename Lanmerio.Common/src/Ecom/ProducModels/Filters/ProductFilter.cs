/*
 * Immutable description of one catalogue filter, set once through the constructor. The constructor
 * takes thirteen values by position, so swapping two arguments of the same type (such as Sort and
 * PositionInUrl, or Min and Max) compiles without error. Nothing is checked: Min may exceed Max,
 * and Items may be null.
 */
namespace Lanmerio.Common.Ecom.ProducModels.Filters
{
    /// <summary>
    /// One catalogue filter as the server describes it.
    /// </summary>
    public sealed class ProductFilter
    {
        public ProductFilter(string name, string code, string url, ProductFilterType type, bool isFixed, bool isUrlContain,
            int positionInUrl, int sort, int? min, int? max, bool? disabled, bool isForActive, ProductFilterMultiItem[] items)
        {
            Name = name;
            Code = code;
            Url = url;
            Type = type;
            IsFixed = isFixed;
            IsUrlContain = isUrlContain;
            PositionInUrl = positionInUrl;
            Sort = sort;
            Min = min;
            Max = max;
            Disabled = disabled;
            IsForActive = isForActive;
            Items = items;
        }

        public string Name { get; }
        public string Code { get; }
        public string Url { get; }
        public ProductFilterType Type { get; }
        public bool IsFixed { get; }
        public bool IsUrlContain { get; }
        public int PositionInUrl { get; }
        public int Sort { get; }
        public int? Min { get; }
        public int? Max { get; }
        /// <summary>
        /// Nullable here, unlike IsForActive and unlike Disabled on ProductFilterMultiItem.
        /// </summary>
        public bool? Disabled { get; }
        public bool IsForActive { get; }
        public ProductFilterMultiItem[] Items { get; }
    }
}
