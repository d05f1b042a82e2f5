/*
 * Shared response shapes for the card token endpoints: every response must carry code and message,
 * and responses that return tokens add the card list.
 */
using Lanmerio.Common.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Lanmerio.Common.Profile.UserCards.DTO
{
    public class BaseProcessingResponseDto
    {
        [JsonProperty("code", Required = Required.Always)]
        public int Code { get; set; }

        [JsonProperty("message", Required = Required.Always)]
        public string Message { get; set; }
    }

    public class TokenListResponseDto : BaseProcessingResponseDto
    {
        /// <summary>
        /// Optional, so Cards is null when tokens is absent.
        /// </summary>
        [JsonProperty("tokens", Required = Required.Default)]
        public List<CardDto> Cards { get; set; }
    }
}
