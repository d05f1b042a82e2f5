/*
 * Declares the account service's HTTP endpoints as a Refit interface, from which Refit generates
 * the client. Every request sends the Accept header that is set on the interface. Refit puts
 * string and bool arguments that are not in the route and not marked [Body] or [Header] into the
 * query string, using the parameter names as keys. It serializes [Body] objects as the request
 * body. The numbered token endpoints return the tokens that the other calls pass in the
 * Authorization header, and each call's parameter name shows which token it takes.
 */
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.PersonalCabinet.DTO;
using Refit;

namespace Lanmerio.Common.PersonalCabinet
{
    /// <summary>
    /// The account service. Tokens go in the Authorization header exactly as given, with no scheme.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface IPersonalCabinetApi
    {
        [Post("/personal-cabinet/token/10")]
        Task<TokenDto> Token10(CancellationToken cancellationToken = default);

        [Post("/personal-cabinet/token/20")]
        Task<TokenDto> Token20(string password, string login, CancellationToken cancellationToken = default);

        /// <summary>
        /// Because the return type is Task&lt;string&gt;, Refit returns the raw response content
        /// without deserializing it. The cancellation parameter here is named token.
        /// </summary>
        [Get("/personal-cabinet/new-year-game/token")]
        Task<string> NewYearGameToken([Header("Authorization")] string token80, CancellationToken token = default);

        [Post("/personal-cabinet/token/80")]
        Task<TokenDto> Token80(string phone, string pin, string deviceId, CancellationToken cancellationToken = default);

        [Post("/personal-cabinet/token/80/email")]
        Task<TokenDto> Token80ByEmail(string email, string password, string deviceId, CancellationToken cancellationToken = default);

        /// <summary>
        /// This call takes two credentials at once: the phone-side token goes in the header, and
        /// the e-mail and password go in the query.
        /// </summary>
        [Post("/personal-cabinet/token/80/bind-phone")]
        Task<TokenDto> BindPhoneToEmail([Header("Authorization")] string phoneToken80, string email, string password, string deviceId, CancellationToken cancellationToken = default);

        [Get("/personal-cabinet/profile")]
        Task<ProfileResponseDto> GetProfile([Header("Authorization")] string token80, CancellationToken cancellationToken = default);

        [Get("/personal-cabinet/subscriptions")]
        Task<SubscriptionsListDto> GetSubscriptions([Header("Authorization")] string token80, CancellationToken cancellationToken = default);

        [Put("/personal-cabinet/profile")]
        Task<ProfileResponseDto> UpdateProfile([Body] ProfileDto profileDto, [Header("Authorization")] string token80, CancellationToken cancellationToken = default);

        [Post("/personal-cabinet/account")]
        Task<CreateNewAccountResponseDto> CreateNewAccount([Body] ProfileDto profileDto, [Header("Authorization")] string token80, CancellationToken cancellationToken = default);

        /// <summary>
        /// Refit uses parameter names as query keys, so this argument goes out under the
        /// all-lowercase key deviceid.
        /// </summary>
        [Post("/personal-cabinet/phone/check")]
        Task<CheckPhoneDto> CheckPhone([Header("Authorization")] string token20, string phone, string deviceid, bool needHash, CancellationToken cancellationToken = default);

        [Get("/personal-cabinet/token/validate")]
        Task<ValidateTokenDto> ValidateToken([Header("Authorization")] string token20, CancellationToken cancellationToken = default);

        [Post("/personal-cabinet/account/check")]
        Task<BasePersonalCabinetResponseDto> CheckAccount([Header("Authorization")] string token80, [Body] CheckAccountRequestDto dto, CancellationToken cancellationToken = default);

        [Post("/personal-cabinet/phone/verify/begin")]
        Task<BasePersonalCabinetResponseDto> BeginVerifyPhone([Header("Authorization")] string token80, string phone, bool needHash, CancellationToken cancellationToken = default);

        [Post("/personal-cabinet/phone/verify")]
        Task<BasePersonalCabinetResponseDto> VerifyPhone([Header("Authorization")] string token80, string phone, string pin, CancellationToken cancellationToken = default);

        /// <summary>
        /// This call and the three below take no CancellationToken, so once sent they cannot be
        /// cancelled through a token.
        /// </summary>
        [Post("/personal-cabinet/logout")]
        Task<LogoutResponseDto> Logout([Header("Authorization")] string token80, bool forAll, string osType, string mobileType, string resolution);

        [Post("/personal-cabinet/password/recover")]
        Task<RecoverPasswordResponseDto> RecoverPassword(string email);

        [Get("/personal-cabinet/password/exists")]
        Task<PasswordExistResponseDto> PasswordExists([Header("Authorization")] string token80);

        [Post("/personal-cabinet/password/change")]
        Task<PasswordExistResponseDto> ChangePassword([Header("Authorization")] string token80, string oldPassword, string newPassword);
    }
}
