/*
 * Sends events, screen views and the user id to Firebase Analytics, filling the hooks of
 * CoreFirebaseAnalytics. The constructor calls Initialize, which creates the Firebase instance
 * before the base class's own Initialize runs. Parameters arrive as string maps or object maps.
 * Object maps are turned into Android Bundles recursively, so nested maps and lists of maps become
 * nested bundles.
 */
using Firebase;
using Firebase.Analytics;
using Lanmerio.Common.Analytics.Firebase;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using System.Collections.Generic;
using Android.Util;
using System.Linq;
using System;
using Xamarin.Essentials;
using Android.OS;

namespace Lanmerio.Android.Firebase;

public sealed class FirebaseAnalyticsService : CoreFirebaseAnalytics
{
    private FirebaseAnalytics _analytics;

    public FirebaseAnalyticsService(IUserContext userContext, Lanmerio.Common.Ecom.Cart.Cart cart, IEcomContext ecomContext)
        : base(userContext, cart, ecomContext)
    {
        Initialize();
    }

    protected override void Initialize()
    {
        // Firebase is set up only once; later calls go straight to the base Initialize.
        if (_analytics == null)
        {
            try
            {
                var context = global::Android.App.Application.Context;

                FirebaseApp.InitializeApp(context);
                _analytics = FirebaseAnalytics.GetInstance(context);
            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so construction still completes.
                Log.Error(nameof(FirebaseAnalyticsService), $"Failed to initialize firebase: {e}");
            }
        }

        base.Initialize();
    }
    
    public override void TrackEvent(string eventName) => _analytics.LogEvent(eventName, null);

    public override void TrackEvent(string eventName, IDictionary<string, string> parameters) =>
        _analytics.LogEvent(eventName, FromDictionary(parameters));
    
    protected override void TrackEvent(string eventName, IDictionary<string, object> parameters)
    {
        var bundle = BuildBundle(parameters);
        _analytics.LogEvent(eventName, bundle);
    }

    /// <summary>
    /// Screen views are tied to whatever activity Xamarin.Essentials reports as current.
    /// </summary>
    public override void TrackScreen(string screenName)
        => _analytics.SetCurrentScreen(Platform.CurrentActivity, screenName, null);

    /// <summary>
    /// A null profile gives a null id.
    /// </summary>
    protected override void SetUserId(ProfileModel? model)
        => _analytics.SetUserId(model?.MagentoAccountId.ToString());
    
    /// <summary>
    /// Every value is stored as a string under its key.
    /// </summary>
    private static Bundle FromDictionary(IDictionary<string, string> dictionary)
    {
        var parameters = new Bundle();
        foreach (var (key, value) in dictionary)
        {
            parameters.PutString(key, value);
        }

        return parameters;
    }
    
    /// <summary>
    /// Builds one Bundle per map and calls itself for nested maps.
    /// </summary>
    private static Bundle BuildBundle(IDictionary<string, object> dictionary)
    {
        var output = new Bundle();

        foreach (var (key, value) in dictionary)
        {
            switch (value)
            {
                case int intValue:
                    output.PutInt(key, intValue);
                    break;

                case long longValue:
                    output.PutLong(key, longValue);
                    break;

                case float floatValue:
                    output.PutFloat(key, floatValue);
                    break;

                case double doubleValue:
                    output.PutDouble(key, doubleValue);
                    break;

                case string stringValue:
                    // Strings of 100 or more characters are cut to their first 98. A 150-character
                    // value is stored as 98 characters; a 99-character value is kept whole.
                    output.PutString(key, stringValue.Length < 100 ? stringValue : stringValue[..98]);
                    break;

                case IDictionary<string, object> bundleValue:
                    var bundle = BuildBundle(bundleValue);
                    output.PutParcelable(key, bundle);
                    break;

                // Each map in the sequence becomes its own Bundle, and they are stored together as
                // a Parcelable array.
                case IEnumerable<IDictionary<string, object>> manyBundleValue:
                    var bundleArray = manyBundleValue.Select(BuildBundle).Cast<IParcelable>().ToArray();
                    output.PutParcelableArray(key, bundleArray);
                    break;

                default:
                    // Other types, such as bool or decimal, throw here; the exception leaves
                    // TrackEvent before LogEvent, so the whole event is dropped.
                    throw new InvalidOperationException("Unknown value type: " + value.GetType().FullName);
            }
        }

        return output;
    }
}
