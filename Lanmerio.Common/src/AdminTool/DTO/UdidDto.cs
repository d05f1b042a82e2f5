/*
 * UdidDto reads a required user_id and key. UdidPayload serializes a single "udid" field, read
 * through its getter.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.AdminTool.DTO
{
    public class UdidDto
    {
        [JsonProperty("user_id", Required = Required.Always)]
        public string? UserId { get; set; }

        [JsonProperty("key", Required = Required.Always)]
        public string? Key { get; set; }
    }

    public class UdidPayload
    {
        public UdidPayload(string value) => Value = value;
        
        [JsonProperty("udid")]
        public string Value { get; }
        
        /// <summary>
        /// Lets a plain string be passed wherever a UdidPayload is expected, wrapping it in a new
        /// payload.
        /// </summary>
        public static implicit operator UdidPayload(string udid) => new UdidPayload(udid);
    }
}
