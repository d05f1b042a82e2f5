/*
 * Sends a list of cars under the key data. The list is set only in the constructor and is whatever
 * list the caller passes.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class SetCarsRequest
    {
        [JsonProperty("data")]
        public List<CarDto> Cars { get; }

        public SetCarsRequest(List<CarDto> cars) => Cars = cars;
    }
}
