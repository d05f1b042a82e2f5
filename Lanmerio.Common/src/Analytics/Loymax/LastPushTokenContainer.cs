using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Analytics.Loymax
{
    /// <summary>
    /// The last push token the platform gave, kept across launches.
    /// </summary>
    public class LastPushTokenContainer
    {
        private const string TokenKey = "LastPushToken";

        public string Token => PreferencesEx.Get<string>(TokenKey);

        public void UpdateToken(string token)
        {
            if (!string.IsNullOrEmpty(token))
            {
                PreferencesEx.Set(TokenKey, token);
            }
        }
    }
}
