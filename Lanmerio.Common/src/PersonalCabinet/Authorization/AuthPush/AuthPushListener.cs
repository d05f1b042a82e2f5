/*
 * Takes the first run of digits in push text and passes it to OnPinReceivedAction only when it is
 * exactly four digits long.
 */
using System;
using System.Text.RegularExpressions;

namespace Lanmerio.Common.PersonalCabinet.Authorization.AuthPush
{
    public class AuthPushListener
    {
        public Action<string> OnPinReceivedAction { get; set; }

        public void TryFindPin(string stringFromPush)
        {
            if (stringFromPush is null || string.IsNullOrWhiteSpace(stringFromPush))
                return;

            var regex = new Regex(@"\d+", RegexOptions.None, TimeSpan.FromSeconds(60));
            var match = regex.Match(stringFromPush);

            var pin = match.Value;
            // For "code 12345" the five-digit run is ignored, and no match yields an empty string.
            if (pin is not null && pin.Length == 4)
                OnPinReceivedAction?.Invoke(pin);
        }
    }
}
