/*
 * Describes one info page's JSON and an error reported for it. Enums are written as names, not
 * numbers. Several keys differ from the property names, such as name for Title and description for
 * Content.
 */
using Lanmerio.Common.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Lanmerio.Common.InfoPages.DTO
{
    public class InfoResponseDto
    {
        /// <summary>
        /// Position, Errors and Audience are not constructor parameters. They keep their defaults
        /// unless set later or filled from JSON.
        /// </summary>
        public InfoResponseDto(InfoContentType infoContentType, string url, string title, string content, string bannerUrl, string iconUrl, string slug)
        {
            ContentType = infoContentType;
            Url = url;
            Title = title;
            Content = content;
            BannerUrl = bannerUrl;
            IconUrl = iconUrl;
            Slug = slug;
        }

        [JsonProperty("kind")]
        [JsonConverter(typeof(StringEnumConverter))]
        public InfoContentType ContentType { get; set; }

        [JsonProperty("position")]
        [JsonConverter(typeof(StringEnumConverter))]
        public InfoPagePosition Position { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("name")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Content { get; set; }

        [JsonProperty("bannerUrl")]
        public string BannerUrl { get; set; }

        [JsonProperty("iconUrl")]
        public string IconUrl { get; set; }

        [JsonProperty("slug")]
        public string Slug { get; set; }

        /// <summary>
        /// Holds validation errors that are not tied to one field. It stays null when the JSON has
        /// no such key.
        /// </summary>
        [JsonProperty("non_field_errors")]
        public List<InfoResponseError> Errors { get; set; }

        /// <summary>
        /// Audience uses its own converter typed to AudienceType, not the StringEnumConverter the
        /// other enums use.
        /// </summary>
        [JsonProperty("audience")]
        [JsonConverter(typeof(EnumMemberJsonConverter<AudienceType>))]
        public AudienceType Audience { get; set; }
    }

    public class InfoResponseError
    {
        public InfoResponseError(string code, string message)
        {
            Code = code;
            Message = message;
        }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
