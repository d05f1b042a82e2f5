/*
 * Reads the "data" array of a JSON response as a list of cars.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace Lanmerio.Common.Ecom.DTO
{
    public class CarsResponse
    {
        [JsonProperty("data")]
        public List<CarDto> Cars { get; set; }
    }
}
