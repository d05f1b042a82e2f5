/*
 * Builds and parses the JSON messages passed between the app and the game page.
 */
using System;
using Lanmerio.Common.NewYearGame.DTO;
using Newtonsoft.Json;

namespace Lanmerio.Common.NewYearGame
{
    public static class NewYearGameMessageHelper
    {
        public static string GetMessage(NewYearGameActionType type, string? sessionId = null)
        {
            // UserData needs a session id and throws ArgumentNullException without one, with the
            // channel fixed to "M"; every other action serializes a bare message with no text.
            var message = type switch
            {
                NewYearGameActionType.UserData => JsonConvert.SerializeObject(new GameMessageWithDataDTO(NewYearGameActionType.UserData, new GameMessageDataDTO(sessionId ?? throw new ArgumentNullException(), "M"))),

                _ => JsonConvert.SerializeObject(new GameMessageDTO(type)),
            };

            return message;
        }
        
        public static GameMessageDTO? GetDTO(string message)
        {
            // Malformed JSON yields null instead of an exception, and callers treat null as a
            // message to ignore.
            try
            {
                return JsonConvert.DeserializeObject<GameMessageDTO>(message);
            }
            catch (JsonException)
            {
            }

            return null;
        }
    }
}
