using Lanmerio.Common.Ecom.Cart.ViewModels;

namespace Lanmerio.Common.Ecom.AddressStoreSelection
{
    /// <summary>
    /// A chosen delivery or pickup slot: the day and the time within it.
    /// </summary>
    public class SelectedDateTime
    {
        public SelectedDateTime(DeliveryDateItemViewModel day, DeliveryTimeItemViewModel time)
        {
            Day = day;
            Time = time;
        }

        public DeliveryDateItemViewModel Day { get; }

        public DeliveryTimeItemViewModel Time { get; }
    }
}
