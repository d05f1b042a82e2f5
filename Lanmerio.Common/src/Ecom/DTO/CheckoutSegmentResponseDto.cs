/*
 * Reply carrying the customer's loyalty segment; Content holds the mechanic id and one raw
 * informer text for each situation.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// The active loyalty mechanic (2: promo codes, 3: promo codes and points) and its informer
    /// texts.
    /// </summary>
    public class CheckoutSegmentResponseDto : BaseCheckoutResponseDto
    {
        [JsonProperty("content")] public CheckoutSegmentContentDto Content { get; set; }
    }

    public class CheckoutSegmentContentDto
    {
        /// <summary>
        /// A plain int, so a missing key reads as 0, which matches neither mechanic above.
        /// </summary>
        [JsonProperty("active_mechanic_id")] public int ActiveMechanicId { get; set; }
        /// <summary>
        /// Texts are kept exactly as sent; each RawText name marks a string that the reader must
        /// still format.
        /// </summary>
        [JsonProperty("informer_active_two_mechanic")] public string InformerActiveTwoMechanicRawText { get; set; }
        [JsonProperty("informer_is_alcohol")] public string InformerIsAlcoholRawText { get; set; }
        [JsonProperty("informer_no_points")] public string InformerNoPointsRawText { get; set; }
        [JsonProperty("informer_comarch_no_connect")] public string InformerComarchNoConnectRawText { get; set; }
    }
}
