/*
 * Takes the device ID delivered by the AppMetrica SDK callback and stores it on the shared
 * AppMetrica analytics object.
 */
using static Lanmerio.Common.Analytics.AppAnalytics;
using Com.Yandex.Metrica;

namespace Lanmerio.Android.AppAnalytics.YandexMetrica;

class YandexMetricaDeviceIdListener : Java.Lang.Object, IAppMetricaDeviceIDListener
{
    public void OnError(AppMetricaDeviceIDListenerReason p0) { }

    public void OnLoaded(string deviceId)
    {
       AppMetrica.SetDeviceId(deviceId);
    }
}
