using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    /// <summary>
    /// The warnings shown on the card of an adult product; hidden for any other product.
    /// </summary>
    public class AdultWarningsViewModel : BaseItemViewModel
    {
        public AdultWarningsViewModel(Product product)
        {
            IsEnabled = product.IsAdult;
        }

        public bool IsEnabled { get; }

        public string AgeSnackInfoText => "Товар продаётся только лицам старше 18 лет";

        public string PickupSnackInfoText => "Возраст проверят при получении заказа, возьмите с собой паспорт";

        public string BadHabitSnackInfoText => "Чрезмерное употребление вредит вашему здоровью";
    }
}
