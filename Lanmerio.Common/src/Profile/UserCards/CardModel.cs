/*
 * Immutable record of a saved card: its id, its card number string and its scheme, all set once
 * through the constructor.
 */
namespace Lanmerio.Common.Profile.UserCards
{
    public class CardModel
    {
        public CardModel(int id, string pan, CardSchemeType scheme)
        {
            Id = id;
            Pan = pan;
            Scheme = scheme;
        }
        
        
        public int Id { get; }
        public string Pan { get; }
        public CardSchemeType Scheme { get; }
    }
}
