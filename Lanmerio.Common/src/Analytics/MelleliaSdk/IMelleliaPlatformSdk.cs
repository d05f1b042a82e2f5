namespace Lanmerio.Common.Analytics.MelleliaSdk
{
    /// <summary>
    /// The platform's Mellelia SDK, which carries the customer and order events.
    /// </summary>
    public interface IMelleliaPlatformSdk : IMelleliaSdkAnalytics
    {
    }
}
