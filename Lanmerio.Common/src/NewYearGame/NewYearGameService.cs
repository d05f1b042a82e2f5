/*
 * Obtains the session token for the New Year game. NewYearGameToken first reads the saved user
 * token from the token service and returns that error unchanged on failure. Otherwise it calls the
 * personal cabinet API through the request executor and treats a blank or whitespace reply as an
 * UnknownServiceError. Any service error is converted to a domain error with ToBaseDomainError.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.NewYearGame
{
    public class NewYearGameService : INewYearGameService
    {
        private readonly IPersonalCabinetApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly ITokenService _tokenService;

        public NewYearGameService(
            IPersonalCabinetApi api,
            ITokenService tokenService,
            IRequestExecutor requestExecutor)
        {
            _api = api;
            _tokenService = tokenService;
            _requestExecutor = requestExecutor;
        }

        public async Task<Result<string, DomainError>> NewYearGameToken()
        {
            var tokenResult = await _tokenService.SavedToken80().ConfigureAwait(false);
            if (tokenResult.IsFailure)
                return Result.Failure<string, DomainError>(tokenResult.Error);

            var result = (await _requestExecutor.Execute(async (t) => await _api.NewYearGameToken(tokenResult.Value, t).ConfigureAwait(false)).ConfigureAwait(false))
                .Ensure(x => !string.IsNullOrWhiteSpace(x), new UnknownServiceError());
            // On success the token string passes through unchanged.
            return result.Map(dto => dto, err => err.ToBaseDomainError());
        }
    }
}
