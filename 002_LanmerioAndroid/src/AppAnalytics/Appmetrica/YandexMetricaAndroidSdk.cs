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
            
        // LoyaltyId takes precedence, then FullName. With neither, or with no profile, the name is
        // an empty string.
        var name = user?.LoyaltyId ?? user?.FullName ?? string.Empty;

        // A gender outside the three mapped values throws, and then no profile is reported.
        var gender = user.Gender switch
        {
            Gender.Female => GenderAttribute.Gender.Female,
            Gender.Male => GenderAttribute.Gender.Male,
            Gender.Other => GenderAttribute.Gender.Other,
            _ => throw new ArgumentOutOfRangeException()
        };

        var birthday = user.Birthday.Value;
            
        var y = birthday.Day;
        var m = birthday.Month;
        var d = birthday.Year;
            
        var isEmployee = user.IsLanmerioEmployee;
        var isConfirmedSocialStatus = user.IsConfirmedSocialStatus;

        var profile = UserProfile.NewBuilder()
            .Apply(Attribute.Name().WithValue(name))
            .Apply(Attribute.Gender().WithValue(gender))
            .Apply(Attribute.BirthDate().WithBirthDate(d, m, y))
            .Apply(Attribute.NotificationsEnabled().WithValue(false))
            .Apply(Attribute.CustomBoolean("FLAG_EMPLOYEE").WithValue(isEmployee))
            .Apply(Attribute.CustomBoolean("FLAG_SOCIAL").WithValue(isConfirmedSocialStatus))
            .Build();

        // With no profile, the profile ID is set to an empty string.
        var magentoAccountId = _userContext.Profile?.MagentoAccountId.ToString() ?? "";
        // The ID is set before the profile is reported, so the report is attached to this ID.
        global::Com.Yandex.Metrica.YandexMetrica.SetUserProfileID(magentoAccountId);
        global::Com.Yandex.Metrica.YandexMetrica.ReportUserProfile(profile);
    }
}
