/*
 * Builds the fixed text for a delivery-cost breakdown screen from a Parameter. Every label and
 * formatted price is computed once in the constructor, so later changes elsewhere do not reach it.
 * The receiving method picks express or regular wording for the title and the base-price label.
 * The threshold weight appears in both labels, and each price row is hidden when its amount is
 * exactly zero. CloseCommand is exposed for the view to bind; nothing in this class triggers it.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Common.Binding;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    public class DeliveryWeightViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;

        public DeliveryWeightViewModel(Parameter parameter)
        {
            _parameter = parameter;

            // Any receiving method other than ExpressDelivery gets the regular delivery wording.
            string deliveryMethodTitle = _parameter.ReceivingMethod == ReceivingMethod.ExpressDelivery ? "экспресс-доставки" : "доставки";
            // The threshold is formatted with one fractional digit, so 5 becomes 5.0, with the
            // decimal separator of the current culture.
            DeliveryPriceText = $"Стоимость {deliveryMethodTitle} до {_parameter.DeliveryThresholdWeight:F1} кг";
            // "C2" gives the current culture's currency symbol and two decimals.
            DeliveryPrice = _parameter.DeliveryPrice.ToString("C2");
            DeliveryOverPriceText = $"Доплата за вес, более {_parameter.DeliveryThresholdWeight:F1} кг";
            DeliveryOverPrice = _parameter.DeliveryOverPrice.ToString("C2");
            // Only exactly zero hides a row; a negative amount is still shown.
            DeliveryPriceVisible = _parameter.DeliveryPrice != decimal.Zero;
            DeliveryOverPriceVisible = _parameter.DeliveryOverPrice != decimal.Zero;
        }

        public string Title => _parameter.ReceivingMethod == ReceivingMethod.ExpressDelivery ? "Экспресс-доставка" : "Доставка";
        public string DeliveryPriceText { get; private set; }
        public string DeliveryPrice { get; private set; }
        public string DeliveryOverPriceText { get; private set; }
        public string DeliveryOverPrice { get; private set; }
        public bool DeliveryPriceVisible { get; private set; }
        public bool DeliveryOverPriceVisible { get; private set; }

        public UICommand CloseCommand { get; } = new UICommand();

        public class Parameter
        {
            public decimal DeliveryPrice { get; }
            public decimal DeliveryOverPrice { get; }
            public decimal DeliveryThresholdWeight { get; }
            public ReceivingMethod ReceivingMethod { get; }

            public Parameter(decimal deliveryPrice, decimal deliveryOverPrice, decimal deliveryThresholdWeight, ReceivingMethod receivingMethod)
            {
                DeliveryPrice = deliveryPrice;
                DeliveryOverPrice = deliveryOverPrice;
                DeliveryThresholdWeight = deliveryThresholdWeight;
                ReceivingMethod = receivingMethod;
            }
        }
    }
}
