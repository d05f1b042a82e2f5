namespace Lanmerio.Common.InfoPages
{
    /// <summary>
    /// The fixed info pages the app links to; each has its own slug (see InfoPagesConverter).
    /// </summary>
    public enum InfoType
    {
        Vacancy,
        Offerta,
        PrivacyPolicy,
        PersonalDataProcessingPolicy,
        LoyaltyPolicy,
        EmployeesLoyaltyPolicy,
        StampsPolicy,
        PromocodeInfoPage,
        LanmerioPayAgreement,
        LanmerioPayMemo
    }
}
