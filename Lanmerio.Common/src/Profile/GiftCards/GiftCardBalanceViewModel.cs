/*
 * CheckBalance clears the last outcome, marks the check as running, awaits GiftCardsService and
 * then fills exactly one of Balance or Error. These properties raise no change notifications
 * themselves.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Profile.GiftCards.Errors;
using Lanmerio.Common.Profile.GiftCards.Infrastructure;

namespace Lanmerio.Common.Profile.GiftCards
{
    /// <summary>
    /// The gift card balance check: the card's number and PIN are sent to the server, which answers
    /// with the balance or its own reason for refusing.
    /// </summary>
    public class GiftCardBalanceViewModel : ScreenViewModel
    {
        private readonly GiftCardsService _giftCardsService;
        private readonly IErrorTranslator _errorTranslator;

        public GiftCardBalanceViewModel(GiftCardsService giftCardsService, IErrorTranslator errorTranslator)
        {
            _giftCardsService = giftCardsService;
            _errorTranslator = errorTranslator;
        }

        protected override string ScreenName => "GiftCardBalance";

        public string Number { get; set; } = "";

        public string Pin { get; set; } = "";

        public string Balance { get; private set; } = "";

        public string Error { get; private set; } = "";

        public bool InProgress { get; private set; }

        public async Task CheckBalance()
        {
            InProgress = true;
            Error = Balance = "";
            // Trim drops spaces around the typed or pasted values; spaces inside them are sent as
            // they are.
            var result = await _giftCardsService.GiftCardData(Number.Trim(), Pin.Trim());
            InProgress = false;
            // A GiftCardError carries the server's own message, shown as is, while any other error
            // becomes text through IErrorTranslator, whose second item is used; on success the
            // 0.## format keeps at most two decimals in the current culture, so 1500.5 shows as
            // 1500.5 ₽ and 2000 as 2000 ₽.
            if (result.IsSuccess)
                Balance = $"{result.Value.Balance:0.##} ₽";
            else
                Error = result.Error is GiftCardError ? result.Error.Message : _errorTranslator.Translate(result.Error).Item2;
        }
    }
}
