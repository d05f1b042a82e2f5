namespace Lanmerio.Common.Analytics.YandexAppMetrica
{
    /// <summary>
    /// The platform's AppMetrica SDK.
    /// </summary>
    public interface IMetricaPlatformSdk
    {
        /// <summary>
        /// Reports the signed-in user's profile to AppMetrica.
        /// </summary>
        void InitMetrica();
    }
}
