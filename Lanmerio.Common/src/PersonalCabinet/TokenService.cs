/*
 * Obtains and caches personal-cabinet access tokens at three levels, L10, L20 and L80, and stores
 * each in persistence under its own key. Each level has its own semaphore, so concurrent requests
 * for the same level run one at a time while different levels proceed in parallel. L10 is
 * cache-first, L20 is network-first with the saved token as fallback, and L80 is always fetched
 * through one of the login requests and then saved, while SavedToken80 only reads. Every fetch
 * runs under a Polly timeout, turns a response without an access token into an ApiContractError,
 * and saves the token only on success.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Cache;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.PersonalCabinet.DTO;
using CSharpFunctionalExtensions;
using Polly;
using Environment = Lanmerio.Common.Networking.Environment;

namespace Lanmerio.Common.PersonalCabinet
{
    public class TokenService : ITokenService
    {
        private readonly IPersonalCabinetApi _api;
        private readonly IPersistence _persistence;
        private readonly IDeviceService _device;
        private readonly IEnvironmentManager _environmentManager;
        /// <summary>
        /// One gate per token level. A second caller for the same level waits until the first has
        /// fetched and saved, so for L10 it then finds the saved token instead of calling the API
        /// again.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreToken10 = new SemaphoreSlim(1);
        private readonly SemaphoreSlim _semaphoreToken20 = new SemaphoreSlim(1);
        private readonly SemaphoreSlim _semaphoreToken80 = new SemaphoreSlim(1);

        public TokenService(IPersonalCabinetApi api, IPersistence persistence, IUserContext userContext, IDeviceService device, IEnvironmentManager environmentManager)
        {
            // The handler reads _persistence when the event fires, not now, so subscribing before
            // the field is assigned works unless logout fires during construction. It removes only
            // the three level keys named here, while ClearTokens removes one key per TokenLevel
            // value.
            userContext.AfterLoggedOut += async () =>
            {
                await _persistence.Remove(TokenPersistenceKey(TokenLevel.L10), TokenPersistenceKey(TokenLevel.L20), TokenPersistenceKey(TokenLevel.L80)).ConfigureAwait(false);
            };
            _api = api;
            _persistence = persistence;
            _device = device;
            _environmentManager = environmentManager;
        }

        public async Task<Result<TokenModel, DomainError>> Token10()
        {
            await _semaphoreToken10.WaitAsync().ConfigureAwait(false);
            try
            {
                // Cache-first: a saved L10 token is returned without being checked against the
                // server.
                var savedToken = await SavedToken(TokenLevel.L10).ConfigureAwait(false);
                if (savedToken != null) return savedToken;

                // The default optimistic timeout of 15 seconds: Polly cancels the token t passed
                // to the API call, and the call must observe it.
                var policy = Policy.TimeoutAsync(15);
                var tokenFromApiResult = await policy.ExecuteAsync(t => _api.Token10(t).CatchErrors(), CancellationToken.None)
                                                     .ConfigureAwait(false);

                // A DTO with a null AccessToken becomes an ApiContractError. That error and any
                // request error are then mapped through ToGetTokenError, so callers see one error
                // family.
                var tokenFromApiResultConverted = tokenFromApiResult
                                                 .Ensure(dto => dto.AccessToken != null, new ApiContractError())
                                                 .Map(dto => new TokenModel(dto.AccessToken, TokenLevel.L10), err => err.ToGetTokenError());
                if (tokenFromApiResultConverted.IsSuccess)
                {
                    await SaveToken(tokenFromApiResultConverted.Value).ConfigureAwait(false);
                }

                return tokenFromApiResultConverted;
            }
            finally
            {
                _semaphoreToken10.Release();
            }
        }

        public async Task<Result<TokenModel, DomainError>> Token20()
        {
            await _semaphoreToken20.WaitAsync().ConfigureAwait(false);
            try
            {
                // Dev gets its own root. Every other environment, listed or not, falls to the
                // default branch and gets the production root.
                var authorizationRoot = string.Empty;
                switch (_environmentManager.CurrentEnvironment)
                {
                    case Environment.Dev:
                        authorizationRoot = "<dev-authorization-root>";
                        break;
                    case Environment.DevMirror:
                    case Environment.Stage:
                    case Environment.Prod:
                    case Environment.ProdMirrorEu1:
                    case Environment.ProdMirrorEu2:
                    case Environment.ProdMirrorEu3:
                    case Environment.ProdMirrorEu4:
                    case Environment.ProdMirrorRu1:
                    case Environment.ProdMirrorRu2:
                    case Environment.ProdMirrorRu3:
                    case Environment.ProdMirrorRu4:
                    case Environment.ProdMirrorRu5:
                    case Environment.ProdMirrorRu6:
                    case Environment.ProdMirrorRu7:
                    case Environment.ProdMirrorNotifyRu1:
                    default:
                        authorizationRoot = "<prod-authorization-root>";
                        break;
                }

                // Pessimistic strategy: after 10 seconds Polly stops waiting and reports a timeout
                // even if the delegate ignores cancellation.
                var policy = Policy.TimeoutAsync(10, Polly.Timeout.TimeoutStrategy.Pessimistic);
                var tokenFromApiResult = await policy.ExecuteAsync(t => _api.Token20(authorizationRoot, "checkmail_user", CancellationToken.None), CancellationToken.None)
                                                     .CatchErrors()
                                                     .ConfigureAwait(false);

                var tokenFromApiResultConverted = tokenFromApiResult
                                                 .Ensure(dto => dto.AccessToken != null, new ApiContractError())
                                                 .Map(dto => new TokenModel(dto.AccessToken, TokenLevel.L20), err => err.ToGetTokenError());
                // Network-first: a fresh token replaces the saved one. On failure the saved L20
                // token, if any, is returned instead of the error, and the error reaches the
                // caller only when nothing is saved.
                if (tokenFromApiResultConverted.IsSuccess)
                {
                    await SaveToken(tokenFromApiResultConverted.Value).ConfigureAwait(false);
                }
                else
                {
                    var savedToken = await SavedToken(TokenLevel.L20).ConfigureAwait(false);
                    if (savedToken != null)
                    {
                        return savedToken;
                    }
                }

                return tokenFromApiResultConverted;
            }
            finally
            {
                _semaphoreToken20.Release();
            }
        }

        /// <summary>
        /// Only reads storage and returns MissingToken80Error when nothing has been saved at L80.
        /// </summary>
        public async Task<Result<TokenModel, DomainError>> SavedToken80()
        {
            var savedToken = await SavedToken(TokenLevel.L80).ConfigureAwait(false);
            return Result.SuccessIf(savedToken != null, savedToken, (DomainError)new MissingToken80Error());
        }

        public Task<Result<TokenModel, DomainError>> Token80ByPhone(string phone, string pin)
        {
            // Each public L80 entry builds a request from its own arguments plus the device Udid
            // and hands it to Token80, which supplies the timeout's cancellation token.
            return Token80(token => _api.Token80(phone, pin, _device.Udid, token));
        }

        public Task<Result<TokenModel, DomainError>> Token80ByEmail(string email, string password)
        {
            return Token80(token => _api.Token80ByEmail(email, password, _device.Udid, token));
        }

        public Task<Result<TokenModel, DomainError>> BindPhoneToEmail(string phoneToken80, string email, string password)
        {
            return Token80(token => _api.BindPhoneToEmail(phoneToken80, email, password, _device.Udid, token));
        }

        /// <summary>
        /// Shared L80 path. It never consults the saved token, always asks the server, and
        /// overwrites the saved L80 token only on success, so a failed attempt leaves the previous
        /// token in place.
        /// </summary>
        private async Task<Result<TokenModel, DomainError>> Token80(Func<CancellationToken, Task<TokenDto>> requestFactory)
        {
            await _semaphoreToken80.WaitAsync().ConfigureAwait(false);
            try
            {
                var policy = Policy.TimeoutAsync(15);
                var tokenFromApiResult = await policy.ExecuteAsync(t => requestFactory(t).CatchErrors(), CancellationToken.None)
                                                     .ConfigureAwait(false);

                var tokenFromApiResultConverted = tokenFromApiResult
                                                 .Ensure(dto => dto.AccessToken != null, new ApiContractError())
                                                 .Map(dto => new TokenModel(dto.AccessToken, TokenLevel.L80), err => err.ToGetTokenError());
                if (tokenFromApiResultConverted.IsSuccess)
                {
                    await SaveToken(tokenFromApiResultConverted.Value).ConfigureAwait(false);
                }

                return tokenFromApiResultConverted;
            }
            finally
            {
                _semaphoreToken80.Release();
            }
        }

        /// <summary>
        /// Asks the server whether a token is still valid, with the same 15-second timeout, and
        /// yields the DTO's Validate flag or an error mapped by ToValidateTokenError.
        /// </summary>
        private async Task<Result<bool, DomainError>> ValidateToken(string token)
        {
            var policy = Policy.TimeoutAsync(15);
            return (await policy.ExecuteAsync(t => _api.ValidateToken(token, t).CatchErrors(), CancellationToken.None)
                                .ConfigureAwait(false))
                   .Map(dto => dto.Validate, err => err.ToValidateTokenError());
        }

        private Task<TokenModel> SavedToken(TokenLevel tokenLevel)
        {
            // Callers here treat a null result as no saved token for that level.
            return _persistence.TryGet<TokenModel>(TokenPersistenceKey(tokenLevel));
        }

        public Task SaveToken(TokenModel tokenModel)
        {
            // The key comes from the model's own level, so saving an L80 model replaces only the
            // L80 entry.
            return _persistence.Save(TokenPersistenceKey(tokenModel.TokenLevel), tokenModel);
        }

        private static string TokenPersistenceKey(TokenLevel tokenLevel)
        {
            // For example, TokenLevel.L20 gives the key "PersonalCabinetToken_L20".
            return $"PersonalCabinetToken_{tokenLevel}";
        }

        public async Task ClearTokens()
        {
            // Keys are built from every value of TokenLevel, so a level added to the enum is
            // cleared here with no further change.
            await _persistence.Remove(Enum.GetValues(typeof(TokenLevel)).Cast<TokenLevel>().Select(TokenPersistenceKey).ToArray());
        }
    }
}
