/*
 * Adds a "data" object with the session id and channel to the game message;
 * NewYearGameMessageHelper builds it for UserData, and because the base constructor gets no text,
 * ClipboardContent stays null.
 */
using Lanmerio.Common.Common;
using Newtonsoft.Json;

namespace Lanmerio.Common.NewYearGame.DTO
{
    public class GameMessageWithDataDTO : GameMessageDTO
    {
        public GameMessageWithDataDTO(NewYearGameActionType type, GameMessageDataDTO data) : base(type)
        {
            Data = data;
        }

        [JsonProperty("data", Required = Required.Default)]
        public GameMessageDataDTO Data { get; set; }
    }

    public class GameMessageDataDTO
    {
        public GameMessageDataDTO(string sessionId, string channel)
        {
            SessionId = sessionId;
            Channel = channel;
        }

        [JsonProperty("sessionId")]
        public string SessionId { get; set; }


        [JsonProperty("channel")]
        public string Channel { get; set; }
    }
}
