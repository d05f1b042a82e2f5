/*
 * Copies a card's id and scheme and builds a masked, space-separated PAN for a selectable card
 * list.
 */
using System;
using Lanmerio.Common.Profile.UserCards;

namespace Lanmerio.Common.LanmerioPay.ViewModels
{
    public class SelectableCardItemViewModel
    {
        public SelectableCardItemViewModel(CardModel model)
        {
            Id = model.Id;
            // Inserts run from the highest index down, so earlier positions stay valid. Example:
            // "123456_7890" becomes "123456••••••7890", then "1234 56•• •••• 7890". A string
            // shorter than 12 characters after the replace throws ArgumentOutOfRangeException.
            Pan = model.Pan.Replace("_", "••••••").Insert(12, " ").Insert(8, " ").Insert(4, " ");
            Scheme = model.Scheme;
        }

        public int Id { get; private set; }
        public string Pan { get; private set; }
        public CardSchemeType Scheme { get; private set; }
        public bool Selected { get; set; }
    }
}
