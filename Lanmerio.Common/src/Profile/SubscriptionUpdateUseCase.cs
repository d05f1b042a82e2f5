/*
 * Turns one channel on or off in the profile held by IUserContext and sends the whole profile
 * through ProfileInteractor.UpdateProfile. The profile object itself is changed before the save,
 * and the save result is returned as it is. A missing profile fails with NoDataError before any
 * request is made.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.PersonalCabinet.Interactors;

namespace Lanmerio.Common.Profile
{
    /// <summary>
    /// Switches one channel subscription in the profile and saves the profile.
    /// </summary>
    public class SubscriptionUpdateUseCase
    {
        private readonly IUserContext _userContext;
        private readonly ProfileInteractor _profileInteractor;

        public SubscriptionUpdateUseCase(IUserContext userContext, ProfileInteractor profileInteractor)
        {
            _userContext = userContext;
            _profileInteractor = profileInteractor;
        }

        public async Task<Result<ProfileModel, DomainError>> UpdateSubscription(
            SubscriptionItemViewModel item,
            IEnumerable<SubscriptionCommunicationModel> availableSubscriptions,
            bool isSubscribed)
        {
            var profile = _userContext.Profile;
            if (profile == null)
            {
                return Result.Failure<ProfileModel, DomainError>(new NoDataError { Message = "Профиль не загружен" });
            }

            profile.Subscribes ??= new List<SubscriptionModel>();
            // Drops every entry for this channel, so afterwards the channel has exactly one entry
            // when subscribed and none otherwise. For example, turning channel 2 off removes its
            // entry and adds nothing.
            profile.Subscribes.RemoveAll(s => s.CommunicationType?.Id == item.CommType.Id);
            if (isSubscribed)
            {
                profile.Subscribes.Add(new SubscriptionModel
                {
                    Type = item.SubscriptionType,
                    CommunicationType = item.CommType,
                    StartDate = DateTime.UtcNow
                });
            }

            var result = await _profileInteractor.UpdateProfile(profile);
            if (result.IsSuccess)
            {
                // Runs only after a successful save. It is not awaited, so the result is returned
                // without waiting for the analytics call.
                AppAnalytics.MelleliaSdk.CustomerEditProfileAsync(result.Value, availableSubscriptions).SafeFireAndForget();
            }

            return result;
        }
    }
}
