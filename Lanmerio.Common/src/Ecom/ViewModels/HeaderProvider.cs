/*
 * Produces request headers made of a hash, a Unix timestamp and the app build version, under
 * header names decoded once from static strings. The hash is MD5 over the version-string salt, the
 * URL and the same timestamp. IsValidHeaders checks only that all three names are present, not
 * what their values are.
 */
using System.Collections.Generic;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Cart.Managers;
using Lanmerio.Common.Ecom.Search;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Mappers;

namespace Lanmerio.Common.Ecom.ViewModels
{
    internal class HeaderProvider : IHeaderProvider
    {
        private static readonly string HashKey = "YXV0aF9oYXNo".Decode();
        private static readonly string TimestampKey = "dGltZXN0YW1w".Decode();
        private static readonly string VersionKey = "YnVpbGRfdmVyc2lvbg==".Decode();
        private readonly string BuildVersion;
        private readonly string Salt;

        public HeaderProvider(INetworkSettings settings, IDeviceService deviceService)
        {
            BuildVersion = deviceService.BuildVersion;
            Salt = settings.GetVersionString();
        }

        public IDictionary<string, string> GetHeaders(string url)
        {
            // The timestamp is computed once and used both in the hash and in its own header, so
            // the two always match.
            var timestamp = TimeHelper.CurrentUnixTimeStamp.ToString();
            var hash = GetHash(url, timestamp);

            return new Dictionary<string, string>
            {
                { HashKey, hash },
                { TimestampKey, timestamp },
                { VersionKey, BuildVersion }
            };
        }

        public bool IsValidHeaders(IDictionary<string, string> headers)
        {
            return headers != null &&
                   headers.Count > 0 &&
                   headers.ContainsKey(HashKey) &&
                   headers.ContainsKey(TimestampKey) &&
                   headers.ContainsKey(VersionKey);
        }

        private string GetHash(string url, string timestamp)
        {
            // The input is salt, then URL, then timestamp, joined with no separators; changing
            // this order changes every hash.
            return HashHelper.GetMD5(Salt + url + timestamp);
        }
    }
}
