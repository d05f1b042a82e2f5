// Stand-in for Com.Yandex.Metrica.YandexMetrica and YandexMetricaConfig (the AppMetrica SDK's
// binding, the part 001 does not hold): activation and reports are recorded, readable here; nothing
// is sent, and no device id is ever loaded.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Com.Yandex.Metrica.Profile;

namespace Com.Yandex.Metrica
{
    [Register("com/yandex/metrica/YandexMetrica", DoNotGenerateAcw = true)]
    public static class YandexMetrica
    {
        static readonly List<(string Name, string Json)> events = new List<(string, string)>();
        static readonly List<UserProfile> profiles = new List<UserProfile>();
        static readonly List<IAppMetricaDeviceIDListener> deviceIdListeners = new List<IAppMetricaDeviceIDListener>();

        public static YandexMetricaConfig ActivatedConfig { get; private set; }

        public static Application AutoTrackedApplication { get; private set; }

        public static string UserProfileID { get; private set; }

        /// <summary>
        /// The events reported, in order, with their JSON parameters (null when reported without).
        /// </summary>
        public static IReadOnlyList<(string Name, string Json)> ReportedEvents => events;

        public static IReadOnlyList<UserProfile> ReportedUserProfiles => profiles;

        /// <summary>
        /// The listeners waiting for the device id (which never loads here).
        /// </summary>
        public static IReadOnlyList<IAppMetricaDeviceIDListener> DeviceIdListeners => deviceIdListeners;

        /// <summary>
        /// Only the config is kept; the context is ignored, where the SDK uses it to start the
        /// library.
        /// </summary>
        public static void Activate(Context context, YandexMetricaConfig config)
        {
            ActivatedConfig = config;
        }

        public static void EnableActivityAutoTracking(Application application)
        {
            AutoTrackedApplication = application;
        }

        public static void RequestAppMetricaDeviceID(IAppMetricaDeviceIDListener listener)
        {
            deviceIdListeners.Add(listener);
        }

        public static void SetUserProfileID(string profileID)
        {
            UserProfileID = profileID;
        }

        public static void ReportUserProfile(UserProfile profile)
        {
            profiles.Add(profile);
        }

        public static void ReportEvent(string eventName)
        {
            events.Add((eventName, null));
        }

        public static void ReportEvent(string eventName, string jsonValue)
        {
            events.Add((eventName, jsonValue));
        }
    }

    [Register("com/yandex/metrica/YandexMetricaConfig", DoNotGenerateAcw = true)]
    public class YandexMetricaConfig : Java.Lang.Object
    {
        YandexMetricaConfig(string apiKey)
        {
            ApiKey = apiKey;
        }

        public string ApiKey { get; }

        public static Builder NewConfigBuilder(string apiKey)
        {
            return new Builder(apiKey);
        }

        /// <summary>
        /// Only the API key is carried; the SDK's builder also sets options such as logging,
        /// session timeout and location tracking before Build.
        /// </summary>
        [Register("com/yandex/metrica/YandexMetricaConfig$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            readonly string apiKey;

            internal Builder(string apiKey)
            {
                this.apiKey = apiKey;
            }

            public YandexMetricaConfig Build()
            {
                return new YandexMetricaConfig(apiKey);
            }
        }
    }
}
