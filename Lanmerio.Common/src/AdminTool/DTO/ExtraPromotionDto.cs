using Lanmerio.Common.Deeplinks;
using Newtonsoft.Json;

namespace Lanmerio.Common.AdminTool.DTO
{
    /// <summary>
    /// Popup promotion as sent by the admin tool; keys are named as in PromotionDto.
    /// </summary>
    public class ExtraPromotionDto
    {
        [JsonProperty("id", Required = Required.Always)]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("picture")]
        public string Picture { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("navigated_to", Required = Required.Default), JsonConverter(typeof(DeeplinkTypeConverter))]
        public DeeplinkType? Deeplink { get; set; }

        [JsonProperty("navigation_code", Required = Required.Default)]
        public string DeeplinkId { get; set; }
    }
}
