/*
 * Immutable record of a chosen modification: its code, its name and the picked value, all set once
 * by the constructor. The value object it points to still has public setters.
 */
namespace Lanmerio.Common.Ecom.ProducModels
{
    public class SelectedModification
    {
        public SelectedModification(string code, string name, ProductModificationValue value)
        {
            Code = code;
            Name = name;
            Value = value;
        }

        public string Code { get; }
        public string Name { get; }
        public ProductModificationValue Value { get; }
    }
}
