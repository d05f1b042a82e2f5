/*
 * Reads the cancellation reasons offered; the list starts empty, so a missing key gives none.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    public class PossibleOrderCancellationReasonsDto
    {
        [JsonProperty("reasons")] public List<CancellationReasonDto> Reasons { get; set; } = new List<CancellationReasonDto>();
    }
}
