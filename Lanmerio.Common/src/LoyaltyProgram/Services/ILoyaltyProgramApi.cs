/*
 * Declares the loyalty server endpoints as a Refit interface, from which Refit generates the HTTP
 * client. Each method takes the caller's token for the Authorization header, any extra data as
 * query, path or body values, and a CancellationToken that callers such as LoyaltyManager tie to a
 * timeout. Every request sends Accept: application/json.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.LoyaltyProgram.Dtos;
using Lanmerio.Common.LoyaltyProgram.Dtos.Balance;
using Refit;

namespace Lanmerio.Common.LoyaltyProgram.Services
{
    /// <summary>
    /// The loyalty program server. Every call carries the user's L80 token as the Authorization
    /// header, as given.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface ILoyaltyProgramApi
    {
        [Get("/loyalty/balance")]
        Task<LoyaltyProgramBalanceResponseDto> Balance([Header("Authorization")] string token80, CancellationToken token = default);

        [Get("/loyalty/qr-code")]
        Task<LoyaltyProgramQrCodeResponseDto> QrCode([Header("Authorization")] string token80, CancellationToken token = default);

        [Post("/loyalty/card/block")]
        Task<LoyaltyProgramBlockCardResponseDto> BlockCard([Header("Authorization")] string token80, [Body] LoyaltyCardBlockDto request, CancellationToken token = default);

        /// <summary>
        /// The card number and CVV are sent as URL query parameters, not in a body. The response
        /// type is the same as for BlockCard.
        /// </summary>
        [Post("/loyalty/card/reissue")]
        Task<LoyaltyProgramBlockCardResponseDto> BlockAndReissueCard([Header("Authorization")] string token80, [Query] string cardNumber, [Query] string cardCvvNumber, CancellationToken token = default);

        [Get("/loyalty/purchases")]
        Task<IEnumerable<LoyaltyProgramPurchaseDto>> Purchases([Header("Authorization")] string token80, CancellationToken token = default);

        /// <summary>
        /// transactionId fills the {transactionId} path segment, matched by name.
        /// </summary>
        [Get("/loyalty/transactions/{transactionId}")]
        Task<TransactionDetailsDto> TransactionDetails([Header("Authorization")] string token80, string transactionId, CancellationToken token = default);

        [Get("/loyalty/points/expiration")]
        Task<IEnumerable<LoyaltyExpirationPointsResponseDto>> ExpirationPoints([Header("Authorization")] string token80, CancellationToken token = default);

        [Get("/loyalty/points/delayed")]
        Task<LoyaltyDelayedPointsDTO> DelayedPoints([Header("Authorization")] string token80, CancellationToken token = default);

        /// <summary>
        /// The body is typed as object, so whatever request shape the caller passes is serialized
        /// as given.
        /// </summary>
        [Post("/loyalty/enrollment")]
        Task<LoyaltyEnrollmentDto> Enrollment([Header("Authorization")] string token80, [Body] object request, CancellationToken token = default);

        [Get("/loyalty/social-status")]
        Task<LoyaltyProgramSocialStatusResponseDto> SocialStatus([Header("Authorization")] string token80, CancellationToken token = default);

        /// <summary>
        /// The recipient's phone number is a long query value, so it carries digits only.
        /// pointsAmount is a whole number of points.
        /// </summary>
        [Post("/loyalty/points/transfer/user")]
        Task<PointsTransferResponseDto> PointsTransferToAnotherUser([Header("Authorization")] string token80, [Query] long phoneNumber, [Query] int pointsAmount, CancellationToken token = default);

        [Post("/loyalty/points/transfer/fund")]
        Task<PointsTransferResponseDto> PointsTransferToLanmerioFund([Header("Authorization")] string token80, [Query] int pointsAmount, CancellationToken token = default);
    }
}
