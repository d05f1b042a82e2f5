/*
 * Immutable result bundling the selected store, delivery address and receiving method, all set
 * once through the constructor with no null checks.
 */
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Ecom.Address.Models;
using Lanmerio.Common.Ecom.AddressStoreSelection;

namespace Lanmerio.Common.Ecom
{
	public class StoreAddressResult
	{
		public StoreAddressResult(Store store, DeliveryAddress deliveryAddress, ReceivingMethod receivingMethod)
		{
			Store = store;
			DeliveryAddress = deliveryAddress;
			ReceivingMethod = receivingMethod;
		}

		public Store Store { get; }

		public DeliveryAddress DeliveryAddress { get; }

		public ReceivingMethod ReceivingMethod { get; }
	}
}
