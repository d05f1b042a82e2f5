using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    /// <summary>
    /// The shopper has come for an order ready for pickup; by car, the car it is brought to.
    /// </summary>
    public class OrderArrivalRequestDto
    {
        [JsonProperty("car_id")] public int? CarId { get; set; }
    }
}
