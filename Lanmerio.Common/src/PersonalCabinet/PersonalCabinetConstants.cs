namespace Lanmerio.Common.PersonalCabinet
{
    /// <summary>
    /// Input masks of the account forms, in the input-mask notation ([0] is a digit).
    /// </summary>
    public static class PersonalCabinetConstants
    {
        public const string PhoneMask = "+7 ([000]) [000]-[00]-[00]";

        public const string LoyaltyCardNumberMask = "[0000] [0000] [0000] [0000][000]";
    }
}
