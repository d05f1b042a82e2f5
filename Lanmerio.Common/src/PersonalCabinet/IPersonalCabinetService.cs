using System.Reactive;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.PersonalCabinet
{
    /// <summary>
    /// The account service's calls, each made with the token the caller gives.
    /// </summary>
    public interface IPersonalCabinetService
    {
        Task<Result<ProfileModel, DomainError>> GetProfile(string token80);

        Task<Result<ProfileModel, DomainError>> UpdateProfile(ProfileModel profile, string token80);

        Task<Result<ProfileWithTokenModel, DomainError>> CreateNewAccount(ProfileModel profile, string token80);

        Task<Result<SubscriptionsListModel, DomainError>> GetSubscriptions(string token80);

        /// <summary>
        /// Sends a PIN to the phone; gives the phone's status code.
        /// </summary>
        Task<Result<int, DomainError>> CheckPhone(string token20, string phone, string deviceId, bool needHash);

        Task<Result<Unit, DomainError>> CheckAccount(string token80, string email, string password);

        Task<Result<Unit, DomainError>> BeginVerifyPhone(string token80, string phone, bool needHash);

        Task<Result<Unit, DomainError>> VerifyPhone(string token80, string phone, string pin);

        Task<Result<Unit, DomainError>> Logout(string token80, bool forAll, string osType, string mobileType, string resolution);

        /// <summary>
        /// Sends a password reset link to the e-mail.
        /// </summary>
        Task<Result<Unit, DomainError>> RecoverPassword(string email);
    }
}
