/*
 * Builds a user profile from the current user context and sends it to the AppMetrica SDK along
 * with a profile ID. The name is the loyalty ID, else the full name, else an empty string, and
 * notifications are always reported as off. Gender, birth date and the two custom flags are added
 * only when a profile exists. Each call to InitMetrica reads the context again, so calling it
 * after the user changes reports the new data.
 */
using System;
using Com.Yandex.Metrica;
using Com.Yandex.Metrica.Profile;
using Attribute = Com.Yandex.Metrica.Profile.Attribute;
using GenderAttribute = Com.Yandex.Metrica.Profile.GenderAttribute;
using UserProfile = Com.Yandex.Metrica.Profile.UserProfile;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.Analytics.YandexAppMetrica;

namespace Lanmerio.Android.AppAnalytics.Appmetrica;

public class YandexMetricaAndroidSdk : IMetricaPlatformSdk
{
    private IUserContext _userContext;
        
    public YandexMetricaAndroidSdk(IUserContext userContext)
    {
        _userContext = userContext;
    }
        
    public void InitMetrica()
    {
        var user = _userContext.Profile;
            
        var name = user?.LoyaltyId ?? user?.FullName ?? string.Empty;

        var builder = UserProfile.NewBuilder()
            .Apply(Attribute.Name().WithValue(name))
            .Apply(Attribute.NotificationsEnabled().WithValue(false));

        if (user != null)
        {
            // Any gender value other than the three listed throws ArgumentOutOfRangeException, so
            // nothing is reported at all.
            var gender = user.Gender switch
            {
                Gender.Female => GenderAttribute.Gender.Female,
                Gender.Male => GenderAttribute.Gender.Male,
                Gender.Other => GenderAttribute.Gender.Other,
                _ => throw new ArgumentOutOfRangeException()
            };
            builder = builder.Apply(Attribute.Gender().WithValue(gender));

            if (user.Birthday.HasValue)
            {
                var birthday = user.Birthday.Value;
            
                // d holds the year and y the day, so the call receives year, month, day in that
                // order; for example, 5 March 1990 gives (1990, 3, 5).
                var y = birthday.Day;
                var m = birthday.Month;
                var d = birthday.Year;
                builder = builder.Apply(Attribute.BirthDate().WithBirthDate(d, m, y));
            }
            
            var isEmployee = user.IsLanmerioEmployee;
            var isConfirmedSocialStatus = user.IsConfirmedSocialStatus;

            builder = builder
                .Apply(Attribute.CustomBoolean("FLAG_EMPLOYEE").WithValue(isEmployee))
                .Apply(Attribute.CustomBoolean("FLAG_SOCIAL").WithValue(isConfirmedSocialStatus));
        }

        var profile = builder.Build();

        // The profile is read again here, and with no profile the ID is an empty string; the ID is
        // set before the profile is reported.
        var magentoAccountId = _userContext.Profile?.MagentoAccountId.ToString() ?? "";
        global::Com.Yandex.Metrica.YandexMetrica.SetUserProfileID(magentoAccountId);
        global::Com.Yandex.Metrica.YandexMetrica.ReportUserProfile(profile);
    }
}
