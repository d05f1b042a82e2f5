/*
 * Data for the checkout form: receive methods, saved addresses and any existing order. Both lists
 * start empty when their key is missing, but an explicit JSON null replaces them with null.
 * ExistingOrder stays null when it is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class CheckoutDataDto
    {
        [JsonProperty("receive_methods")] public List<CheckoutReceiveMethodDto> ReceiveMethods { get; set; } = new List<CheckoutReceiveMethodDto>();
        [JsonProperty("user_addresses")] public List<UserAddress> UserAddresses { get; set; } = new List<UserAddress>();
        [JsonProperty("existing_order")] public CheckoutExistingOrderDto ExistingOrder { get; set; }

        /// <summary>
        /// Items the partner cannot sell; null when there are none.
        /// </summary>
        [JsonProperty("sbermarket_errors")] public SbermarketErrorDto[] SbermarketErrors { get; set; }
    }
}
