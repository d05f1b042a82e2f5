using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    /// <summary>
    /// One title and value row of the product's characteristics.
    /// </summary>
    public class CharacteristicItemViewModel : BaseItemViewModel
    {
        public CharacteristicItemViewModel(Characteristic characteristic)
        {
            Title = characteristic.Title ?? string.Empty;
            Value = characteristic.Value ?? string.Empty;
        }

        public string Title { get; }

        public string Value { get; }
    }
}
