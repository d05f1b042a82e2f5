// Stand-in for the AppMetrica SDK's user profile builders (Com.Yandex.Metrica.Profile: Attribute and
// its kinds, UserProfileUpdate, UserProfile.NewBuilder): a profile built from updates, each a key
// and a value, readable as profile.Updates. 001 holds UserProfile itself.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Yandex.Metrica.Profile
{
    public static class UserProfileBuilding
    {
        extension(UserProfile)
        {
            public static UserProfileBuilder NewBuilder() => new UserProfileBuilder();
        }

        extension(UserProfile profile)
        {
            /// <summary>
            /// The updates the profile was built from, in order.
            /// </summary>
            public IReadOnlyList<UserProfileUpdate> Updates => (profile as BuiltUserProfile)?.Applied ?? new List<UserProfileUpdate>();
        }
    }

    [Register("com/yandex/metrica/profile/UserProfile$Builder", DoNotGenerateAcw = true)]
    public class UserProfileBuilder : Java.Lang.Object
    {
        readonly List<UserProfileUpdate> updates = new List<UserProfileUpdate>();

        internal UserProfileBuilder()
        {
        }

        public UserProfileBuilder Apply(UserProfileUpdate update)
        {
            updates.Add(update);
            return this;
        }

        public UserProfile Build()
        {
            return new BuiltUserProfile(updates);
        }
    }

    sealed class BuiltUserProfile : UserProfile
    {
        internal BuiltUserProfile(List<UserProfileUpdate> updates) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            Applied = updates.ToArray();
        }

        internal IReadOnlyList<UserProfileUpdate> Applied { get; }
    }

    [Register("com/yandex/metrica/profile/UserProfileUpdate", DoNotGenerateAcw = true)]
    public class UserProfileUpdate : Java.Lang.Object
    {
        internal UserProfileUpdate(string key, object value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// Key and Value exist only in this stub, so a recorded update can be read back; the SDK's
        /// update object does not expose what it sets this way.
        /// </summary>
        public string Key { get; }

        public object Value { get; }
    }

    /// <summary>
    /// Only these five attributes, each with WithValue (or WithBirthDate) alone; the SDK also has
    /// reset and if-undefined variants and more kinds of attribute.
    /// </summary>
    [Register("com/yandex/metrica/profile/Attribute", DoNotGenerateAcw = true)]
    public static class Attribute
    {
        public static NameAttribute Name() => new NameAttribute();

        public static GenderAttribute Gender() => new GenderAttribute();

        public static BirthDateAttribute BirthDate() => new BirthDateAttribute();

        public static NotificationsEnabledAttribute NotificationsEnabled() => new NotificationsEnabledAttribute();

        public static BooleanAttribute CustomBoolean(string key) => new BooleanAttribute(key);
    }

    [Register("com/yandex/metrica/profile/NameAttribute", DoNotGenerateAcw = true)]
    public class NameAttribute : Java.Lang.Object
    {
        internal NameAttribute()
        {
        }

        public UserProfileUpdate WithValue(string value) => new UserProfileUpdate("name", value);
    }

    [Register("com/yandex/metrica/profile/GenderAttribute", DoNotGenerateAcw = true)]
    public class GenderAttribute : Java.Lang.Object
    {
        internal GenderAttribute()
        {
        }

        public UserProfileUpdate WithValue(Gender value) => new UserProfileUpdate("gender", value);

        public enum Gender
        {
            Male,
            Female,
            Other
        }
    }

    [Register("com/yandex/metrica/profile/BirthDateAttribute", DoNotGenerateAcw = true)]
    public class BirthDateAttribute : Java.Lang.Object
    {
        internal BirthDateAttribute()
        {
        }

        public UserProfileUpdate WithBirthDate(int year, int month, int day) => new UserProfileUpdate("birth_date", new DateTime(year, month, day));
    }

    [Register("com/yandex/metrica/profile/NotificationsEnabledAttribute", DoNotGenerateAcw = true)]
    public class NotificationsEnabledAttribute : Java.Lang.Object
    {
        internal NotificationsEnabledAttribute()
        {
        }

        public UserProfileUpdate WithValue(bool value) => new UserProfileUpdate("notifications_enabled", value);
    }

    [Register("com/yandex/metrica/profile/BooleanAttribute", DoNotGenerateAcw = true)]
    public class BooleanAttribute : Java.Lang.Object
    {
        readonly string key;

        internal BooleanAttribute(string key)
        {
            this.key = key;
        }

        public UserProfileUpdate WithValue(bool value) => new UserProfileUpdate(key, value);
    }
}
