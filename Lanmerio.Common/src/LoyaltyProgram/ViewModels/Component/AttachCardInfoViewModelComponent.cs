/*
 * Judges the raw card number and CVC text by their digits alone, so separators typed by the user
 * are ignored, and builds the card entity from those same digits.
 */
using System.Linq;
using Lanmerio.Common.LoyaltyProgram.Models;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.Component
{
    /// <summary>
    /// The plastic card number and CVC inputs shared by sign-up and reattach screens. A field is
    /// marked invalid only after its input is finished, so no hint shows while typing.
    /// </summary>
    public class AttachCardInfoViewModelComponent
    {
        private const int CvcLength = 3;
        private const int MinCardNumberLength = 13;
        private const int MaxCardNumberLength = 19;

        /// <summary>
        /// Set by the OnFinish methods and never cleared. After the first finish, a field shows as
        /// invalid whenever its digits are incomplete, even while it is being retyped.
        /// </summary>
        private bool _cardNumberFinished;
        private bool _cardCvcFinished;

        public string CardNumberTitle => "Номер карты";
        public string CardCvcTitle => "CVC-код";
        public string CardNumberValidationHint => "Некорректный номер карты";
        public string CardCvcValidationHint => "Некорректный CVC-код";
        public string CardCvcHintPopupTitle => "CVC-код указан на обороте карты";

        public string CardNumberText { get; set; } = string.Empty;
        public string CardCvcText { get; set; } = string.Empty;

        /// <summary>
        /// Example: "4276 1234 5678 9012" has 16 digits and counts as entered, while 12 or 20
        /// digits do not. For the CVC, "1 2 3" gives 3 digits and counts.
        /// </summary>
        public bool IsCardNumberEntered => IsNumberComplete(CardNumberText);
        public bool IsCardCvcEntered => Digits(CardCvcText).Length == CvcLength;

        public bool IsCardNumberValid => !_cardNumberFinished || IsCardNumberEntered;
        public bool IsCardCvcValid => !_cardCvcFinished || IsCardCvcEntered;

        /// <summary>
        /// The card as entered, digits only.
        /// </summary>
        public LoyaltyCardEntity Entity => new LoyaltyCardEntity
        {
            CardNumber = Digits(CardNumberText),
            Cvc = Digits(CardCvcText)
        };

        /// <summary>
        /// Trims surrounding whitespace and turns null into an empty string. Inner spaces stay in
        /// the text and are ignored by Digits.
        /// </summary>
        public void OnFinishCardNumberInput()
        {
            _cardNumberFinished = true;
            CardNumberText = CardNumberText?.Trim() ?? string.Empty;
        }

        public void OnFinishCardCvcInput()
        {
            _cardCvcFinished = true;
            CardCvcText = CardCvcText?.Trim() ?? string.Empty;
        }

        private static bool IsNumberComplete(string text)
        {
            var digits = Digits(text);
            return digits.Length >= MinCardNumberLength && digits.Length <= MaxCardNumberLength;
        }

        private static string Digits(string text) => new string((text ?? string.Empty).Where(char.IsDigit).ToArray());
    }
}
