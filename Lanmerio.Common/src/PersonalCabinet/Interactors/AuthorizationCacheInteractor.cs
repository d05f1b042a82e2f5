/*
 * Stores the phone, email and sign-up data for the authorization flow in an ICache under fixed
 * keys. Each entry is written with the same seven-day lifetime. The phone and email reads turn a
 * missing value into an empty string, so callers never get null from them. The sign-up read
 * returns whatever the cache yields.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Common.Cache;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.PersonalCabinet.Interactors
{
    public class AuthorizationCacheInteractor
    {
        private const string CachedPhoneKey = "CachedPhone";
        private const string CachedEmailKey = "CachedEmail";
        private const string CachedSignUpKey = "CachedSignUpData";
        private readonly ICache _cache;
        /// <summary>
        /// Set once to seven days in the constructor, and passed to every Save call in this class.
        /// </summary>
        private readonly TimeSpan _cacheLifeTime;
        public AuthorizationCacheInteractor(ICache cache)
        {
            _cache = cache;
            _cacheLifeTime = TimeSpan.FromDays(7);
        }

        public async Task<string> GetPhone()
        {
            var cachedVal = await _cache.TryGet<string>(CachedPhoneKey).ConfigureAwait(false);
            return cachedVal ?? string.Empty;
        }

        public async Task<string> GetEmail()
        {
            var cachedVal = await _cache.TryGet<string>(CachedEmailKey).ConfigureAwait(false);
            return cachedVal ?? string.Empty;
        }

        /// <summary>
        /// Unlike the phone and email reads, there is no empty fallback here, so callers must
        /// handle the cache's missing-value result themselves.
        /// </summary>
        public Task<SignUpCachedData> GetSignUpCache() => _cache.TryGet<SignUpCachedData>(CachedSignUpKey);

        public Task SavePhone(string phone) => _cache.Save<string>(CachedPhoneKey, phone, _cacheLifeTime);

        public Task SaveEmail(string email) => _cache.Save<string>(CachedEmailKey, email, _cacheLifeTime);

        public Task SaveSignUpCache(SignUpCachedData data) => _cache.Save(CachedSignUpKey, data, _cacheLifeTime);

        /// <summary>
        /// Clears by overwriting with an empty string rather than removing the key, so GetPhone
        /// returns "" both after this call and when nothing was ever saved.
        /// </summary>
        public Task ClearPhone() => _cache.Save<string>(CachedPhoneKey, string.Empty, _cacheLifeTime);
    }
}
