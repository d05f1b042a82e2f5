/*
 * Maps app enums to display titles and to the string keys the admin tool API expects. Any enum
 * value without a case falls back to an empty string. Every FAQ type other than Employees becomes
 * default.
 */
namespace Lanmerio.Common.InfoPages
{
    public static class InfoPagesConverter
    {
        public static string PositionToCategoryTitle(InfoPagePosition position) => position switch
        {
            InfoPagePosition.Documents => "Документы",
            InfoPagePosition.PaymentDelivery => "Оплата и доставка",
            InfoPagePosition.RefundExchange => "Обмен и возврат",
            _ => string.Empty
        };

        /// <summary>
        /// Gives the slug that InfoPageViewModel.Parameter stores for an InfoType. For example,
        /// PrivacyPolicy yields privacy-policy, which the repository sends to the info-pages/{slug}
        /// endpoint.
        /// </summary>
        public static string InfoTypeToSlug(InfoType infoType) => infoType switch
        {
            InfoType.Vacancy => "vacancy",
            InfoType.Offerta => "offerta",
            InfoType.PrivacyPolicy => "privacy-policy",
            InfoType.PersonalDataProcessingPolicy => "personal-data-processing-policy",
            InfoType.LoyaltyPolicy => "loyalty-policy",
            InfoType.EmployeesLoyaltyPolicy => "employees-loyalty-policy",
            InfoType.StampsPolicy => "stamps-policy",
            InfoType.PromocodeInfoPage => "promocode",
            InfoType.LanmerioPayAgreement => "lanmerio-pay-agreement",
            InfoType.LanmerioPayMemo => "lanmerio-pay-memo",
            _ => string.Empty
        };

        public static string FAQTypeToQuery(FAQType faqType) => faqType == FAQType.Employees ? "employees" : "default";
    }
}
