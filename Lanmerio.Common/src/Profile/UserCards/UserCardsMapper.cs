/*
 * Maps a token list response to card models, one per entry; a null card list yields an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Profile.UserCards.DTO;

namespace Lanmerio.Common.Profile.UserCards
{
    public static class UserCardsMapper
    {
        public static List<CardModel> ToModel(this TokenListResponseDto dto)
        {
            return dto.Cards?.Select(x => new CardModel(x.Id, x.Pan, x.Scheme)).ToList() ?? new List<CardModel>();
        }
    }
}
