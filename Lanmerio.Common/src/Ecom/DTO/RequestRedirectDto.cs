/*
 * Pairs a source and a target string for a redirect. Both start empty, so neither is null unless
 * the payload sends null.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public sealed class RequestRedirectDto
    {
        [JsonProperty("redirectFrom")] public string RedirectFrom { get; set; } = string.Empty;
        [JsonProperty("redirectTo")] public string RedirectTo { get; set; } = string.Empty;
    }
}
