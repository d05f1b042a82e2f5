/*
 * Wraps the JSON "addresses" array in a list; Json.NET throws when that key is missing or null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace Lanmerio.Common.Ecom.DTO
{
    public class AddressesResponse
    {
        [JsonProperty("addresses", Required = Required.Always)]
        public List<UserAddress> Addresses { get; set; }
    }
}
