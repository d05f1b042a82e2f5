namespace Lanmerio.Common.Logs
{
    /// <summary>
    /// The part of the product a log entry concerns.
    /// </summary>
    public enum SystemType
    {
        MobileApp,
        ECom,
        PersonalAccount,
        RocketRetail,
        Mobile
    }
}
