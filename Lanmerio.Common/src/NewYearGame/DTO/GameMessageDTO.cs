/*
 * Data shape of a JSON message exchanged with the game page: the action under "action", written
 * through the enum-member converter, and optional clipboard text under "text".
 */
using Lanmerio.Common.Common;
using Newtonsoft.Json;

namespace Lanmerio.Common.NewYearGame.DTO
{
    public class GameMessageDTO
    {
        public GameMessageDTO(NewYearGameActionType type, string? clipboardContent = null)
        {
            Type = type;
            ClipboardContent = clipboardContent;
        }

        [JsonProperty("action"), JsonConverter(typeof(EnumMemberJsonConverter<NewYearGameActionType>))]
        public NewYearGameActionType Type { get; set; }

        [JsonProperty("text")]
        public string? ClipboardContent { get; set; }
    }
}
