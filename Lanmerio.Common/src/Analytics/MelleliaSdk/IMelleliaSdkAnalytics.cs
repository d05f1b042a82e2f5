/*
 * Contract for the customer and order analytics sink; its async members return tasks that the
 * facade hands straight back to its callers.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.Analytics.MelleliaSdk
{
    /// <summary>
    /// Customer and order events for the Mellelia SDK; AppAnalytics.MelleliaSdk forwards here.
    /// </summary>
    public interface IMelleliaSdkAnalytics
    {
        /// <summary>
        /// This is the one member that the AppAnalytics.MelleliaSdk facade does not forward.
        /// </summary>
        void Init();

        void LoginClient(ProfileModel profile);

        Task RegisterClientAsync(IUserContext userContext, bool isWantToReceiveSuggestions);

        Task CustomerEditProfileAsync(ProfileModel profile, IEnumerable<SubscriptionCommunicationModel> subscriptions);

        Task CreateOrder(IUserContext userContext, CheckoutCommitDto commit, CheckoutDto checkout);
    }
}
