/*
 * Supplies the gift cards screen's fixed texts and five navigation commands. Each command with a
 * parameter is built once with its target already inside, so the view only triggers it. Feedback
 * opens with topic and category, the rules and questions open info pages by slug, and the shop
 * opens through a web view parameter. The balance command carries no parameter.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.DynamicFeedback;
using Lanmerio.Common.InfoPages;

namespace Lanmerio.Common.Profile.GiftCards
{
    /// <summary>
    /// The gift cards screen: what a gift card is, where to buy one, its balance check, rules,
    /// questions and feedback. Each command carries its fixed target.
    /// </summary>
    public class GiftCardsViewModel : ScreenViewModel
    {
        /// <summary>
        /// Used only by OpenGiftCardShopCommand.
        /// </summary>
        private const string GiftCardShopUrl = "https://shop.example/gift-cards";
        /// <summary>
        /// Each slug is passed as is to an InfoPageViewModel.Parameter.
        /// </summary>
        private const string GiftCardRulesSlug = "gift-cards-rules";
        private const string GiftCardFaqSlug = "gift-cards-faq";

        protected override string ScreenName => "GiftCards";

        public string Title => "Подарочные карты";

        public string GiftCardTitle => "Подарочная карта Ланмерио";

        public string GiftCardDescription => "Лучший подарок для близких: карту можно потратить на любые товары в наших магазинах";

        public string BuyButtonText => "Купить карту";

        public string CheckBalanceButtonText => "Проверить баланс";

        /// <summary>
        /// The nominal range is fixed text and is not checked anywhere in this class.
        /// </summary>
        public string GiftCardSumRangeText => "Номинал от 500 до 30 000 ₽";

        public string GiftCardPlasticDescription => "Пластиковую карту можно купить на кассе любого магазина";

        public string GiftCardRulesText => "Правила использования";

        public string FAQText => "Частые вопросы";

        public string FeedbackText => "Обратная связь";

        /// <summary>
        /// FeedbackState.WithTopicAndCategory is used for every feedback opened from this screen.
        /// </summary>
        public UICommand<DynamicFeedbackViewModel.Parameter> OpenDynamicFeedbackCommand { get; } =
            new UICommand<DynamicFeedbackViewModel.Parameter>(new DynamicFeedbackViewModel.Parameter(FeedbackState.WithTopicAndCategory));

        public UICommand<InfoPageViewModel.Parameter> OpenGiftCardFAQCommand { get; } =
            new UICommand<InfoPageViewModel.Parameter>(new InfoPageViewModel.Parameter(GiftCardFaqSlug));

        /// <summary>
        /// The only command here without a parameter.
        /// </summary>
        public UICommand OpenGiftCardBalanceCommand { get; } = new UICommand();

        public UICommand<InfoPageViewModel.Parameter> OpenGiftCardRulesCommand { get; } =
            new UICommand<InfoPageViewModel.Parameter>(new InfoPageViewModel.Parameter(GiftCardRulesSlug));

        public UICommand<WebViewModel.Parameter> OpenGiftCardShopCommand { get; } =
            new UICommand<WebViewModel.Parameter>(new WebViewModel.Parameter { Url = GiftCardShopUrl });
    }
}
