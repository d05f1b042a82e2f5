/*
 * Sends a UserAddress under the key address and reads back an integer id. Id has a private setter,
 * which Json.NET still fills because of the JsonProperty attribute, and its key is required.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class SetAddressRequest
    {
        public SetAddressRequest(UserAddress address)
        {
            Address = address;
        }

        [JsonProperty("address")]
        public UserAddress Address { get; }
    }

    public class SetAddressResponse
    {
        [JsonProperty("id", Required = Required.Always)]
        public int Id { get; private set; }
    }
}
