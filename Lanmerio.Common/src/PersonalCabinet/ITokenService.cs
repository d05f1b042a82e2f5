/*
 * Supplies the numbered tokens as Result values, so failures come back as a DomainError instead of
 * as exceptions. The phone-update screen reads SavedToken80 and passes Value.Token on to the phone
 * verification.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.PersonalCabinet
{
    public interface ITokenService
    {
        Task<Result<TokenModel, DomainError>> Token10();

        Task<Result<TokenModel, DomainError>> Token20();

        /// <summary>
        /// The saved L80 token, or MissingToken80Error when there is none.
        /// </summary>
        Task<Result<TokenModel, DomainError>> SavedToken80();

        Task<Result<TokenModel, DomainError>> Token80ByPhone(string phone, string pin);

        Task SaveToken(TokenModel tokenModel);

        Task ClearTokens();
    }
}
