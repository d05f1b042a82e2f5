/*
 * Wraps each account API call into a Result that the rest of the app can branch on. Every method
 * hands IRequestExecutor a lambda that receives a cancellation token, and awaits it without
 * resuming on the caller's context. It then maps both outcomes: the reply becomes a model or Unit,
 * and the executor's error goes through a converter chosen for that operation, which yields a
 * DomainError. Tokens arrive as arguments; the service neither stores nor fetches them, so callers
 * must obtain them first.
 */
using System.Reactive;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.PersonalCabinet.DTO;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.PersonalCabinet
{
    public class PersonalCabinetService : IPersonalCabinetService
    {
        private readonly IPersonalCabinetApi _api;
        private readonly IRequestExecutor _requestExecutor;

        public PersonalCabinetService(IPersonalCabinetApi api, IRequestExecutor requestExecutor)
        {
            _api = api;
            _requestExecutor = requestExecutor;
        }

        public async Task<Result<ProfileModel, DomainError>> GetProfile(string token80)
        {
            // Map runs after ConfigureAwait(false), so the conversion may run on a thread-pool
            // thread rather than on the caller's context.
            return (await _requestExecutor.Execute(ct => _api.GetProfile(token80, ct)).ConfigureAwait(false))
                .Map(dto => dto.ToProfileModel(), err => err.ToBaseDomainError());
        }

        public async Task<Result<ProfileModel, DomainError>> UpdateProfile(ProfileModel profile, string token80)
        {
            // The DTO is built once, before the lambda, so every invocation of the lambda by the
            // executor sends the same object.
            var dto = profile.ToProfileDto();
            return (await _requestExecutor.Execute(ct => _api.UpdateProfile(dto, token80, ct)).ConfigureAwait(false))
                .Map(response => response.ToProfileModel(), err => err.ToUpdateProfileError());
        }

        public async Task<Result<ProfileWithTokenModel, DomainError>> CreateNewAccount(ProfileModel profile, string token80)
        {
            var dto = profile.ToProfileDto();
            // This call shares ToUpdateProfileError with UpdateProfile, so both report failures in
            // the same way. On success it yields a ProfileWithTokenModel.
            return (await _requestExecutor.Execute(ct => _api.CreateNewAccount(dto, token80, ct)).ConfigureAwait(false))
                .Map(response => response.ToProfileWithTokenModel(), err => err.ToUpdateProfileError());
        }

        public async Task<Result<SubscriptionsListModel, DomainError>> GetSubscriptions(string token80)
        {
            return (await _requestExecutor.Execute(ct => _api.GetSubscriptions(token80, ct)).ConfigureAwait(false))
                .Map(dto => dto.ToSubscriptionModel(), err => err.ToBaseDomainError());
        }

        public async Task<Result<int, DomainError>> CheckPhone(string token20, string phone, string deviceId, bool needHash)
        {
            // Only the reply's Result number is returned, and failures are converted as token
            // errors.
            return (await _requestExecutor.Execute(ct => _api.CheckPhone(token20, phone, deviceId, needHash, ct)).ConfigureAwait(false))
                .Map(dto => dto.Result, err => err.ToGetTokenError());
        }

        public async Task<Result<Unit, DomainError>> CheckAccount(string token80, string email, string password)
        {
            var request = new CheckAccountRequestDto { Email = email, Password = password };
            // Returns Unit on success; the content of the reply is ignored.
            return (await _requestExecutor.Execute(ct => _api.CheckAccount(token80, request, ct)).ConfigureAwait(false))
                .Map(_ => Unit.Default, err => err.ToCheckAccountError());
        }

        public async Task<Result<Unit, DomainError>> RecoverPassword(string email)
        {
            // The executor's token is discarded because RecoverPassword has no cancellation
            // parameter; Logout below does the same.
            return (await _requestExecutor.Execute(_ => _api.RecoverPassword(email)).ConfigureAwait(false))
                .Map(_ => Unit.Default, err => err.ToRecoverPasswordError());
        }

        public async Task<Result<Unit, DomainError>> BeginVerifyPhone(string token80, string phone, bool needHash)
        {
            return (await _requestExecutor.Execute(ct => _api.BeginVerifyPhone(token80, phone, needHash, ct)).ConfigureAwait(false))
                .Map(_ => Unit.Default, err => err.ToBeginVerifyPhoneError());
        }

        public async Task<Result<Unit, DomainError>> VerifyPhone(string token80, string phone, string pin)
        {
            return (await _requestExecutor.Execute(ct => _api.VerifyPhone(token80, phone, pin, ct)).ConfigureAwait(false))
                .Map(_ => Unit.Default, err => err.ToVerifyPhoneError());
        }

        public async Task<Result<Unit, DomainError>> Logout(string token80, bool forAll, string osType, string mobileType, string resolution)
        {
            return (await _requestExecutor.Execute(_ => _api.Logout(token80, forAll, osType, mobileType, resolution)).ConfigureAwait(false))
                .Map(_ => Unit.Default, err => err.ToBaseDomainError());
        }
    }
}
