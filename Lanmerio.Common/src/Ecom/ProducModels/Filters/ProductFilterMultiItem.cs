/*
 * Immutable value of a multi-value filter, set once by the constructor; Counter is stored as
 * given, and Disabled is a plain bool.
 */
namespace Lanmerio.Common.Ecom.ProducModels.Filters
{
    /// <summary>
    /// One value of a multi-value filter.
    /// </summary>
    public sealed class ProductFilterMultiItem
    {
        public ProductFilterMultiItem(string name, string code, bool disabled, bool isForActive, int counter)
        {
            Name = name;
            Code = code;
            Disabled = disabled;
            IsForActive = isForActive;
            Counter = counter;
        }

        public string Name { get; }
        public string Code { get; }
        public bool Disabled { get; }
        public bool IsForActive { get; }
        public int Counter { get; }
    }
}
