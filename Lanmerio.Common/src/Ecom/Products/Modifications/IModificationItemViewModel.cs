/*
 * Contract for a product modification row: its modification, whether a value is chosen, and a
 * handler for a chosen value.
 */
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.Products.Modifications
{
    public interface IModificationItemViewModel
    {
        ProductModification Modification { get; }

        bool IsValueSelected { get; }

        void OnSelectValue(ModificationValueViewModel selected);
    }
}
