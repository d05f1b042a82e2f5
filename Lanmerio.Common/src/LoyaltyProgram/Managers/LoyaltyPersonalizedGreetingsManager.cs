using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.LoyaltyProgram.Mappers;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.Services;
using Lanmerio.Common.PersonalCabinet;
using Xamarin.Essentials;
using static Lanmerio.Common.LoyaltyProgram.Managers.ILoyaltyPersonalizedGreetingsManager;

namespace Lanmerio.Common.LoyaltyProgram.Managers
{
    /// <summary>
    /// Loads the admin tool greeting for the user's categories (an existing customer, a pensioner)
    /// and keeps it until shown. The "should be shown" flag is stored in preferences; the greeting
    /// itself lives only in memory, so without one loaded nothing is shown.
    /// </summary>
    public class LoyaltyPersonalizedGreetingsManager : ILoyaltyPersonalizedGreetingsManager
    {
        private const string PreferencesName = nameof(LoyaltyPersonalizedGreetingsManager) + "Preferences";

        private readonly ILoyaltyProgramAdminApi _api;
        private readonly IAdminToolAuthorizer _authorizer;
        private readonly IUserContext _userContext;
        private LoyaltyPersonalizedGreetingEntity _greeting;

        public LoyaltyPersonalizedGreetingsManager(ILoyaltyProgramAdminApi api, IAdminToolAuthorizer authorizer, IUserContext userContext)
        {
            _api = api;
            _authorizer = authorizer;
            _userContext = userContext;
        }

        public GreetingType GreetingFor { get; private set; } = GreetingType.None;

        public bool IsGreetingShouldBeShown =>
            _greeting != null && Preferences.Get(nameof(IsGreetingShouldBeShown), false, PreferencesName);

        /// <summary>
        /// An empty greeting when none is loaded, never null.
        /// </summary>
        public LoyaltyPersonalizedGreetingEntity GetPersonalizedGreeting()
        {
            return _greeting ?? new LoyaltyPersonalizedGreetingEntity(string.Empty, string.Empty);
        }

        public void SetGreetingShouldBeShown(bool isShouldBeShown)
        {
            Preferences.Set(nameof(IsGreetingShouldBeShown), isShouldBeShown, PreferencesName);
        }

        /// <summary>
        /// The user is an existing customer; a confirmed social status counts as a pensioner. A
        /// failed request or an empty answer leaves no greeting.
        /// </summary>
        public async Task TrySetupGreetingForOldUsers()
        {
            var categories = new LoyaltyUserCategoriesEntity
            {
                IsOldUser = true,
                IsRetired = _userContext.Profile?.IsConfirmedSocialStatus ?? false
            };

            var udid = await _authorizer.UdidKey().ConfigureAwait(false);
            if (udid.IsFailure)
            {
                return;
            }

            var result = await _api.GetGreetingsForTheUser(udid.Value, categories.GetCategoriesDtoNames().ToArray())
                .CatchErrors().ConfigureAwait(false);
            var greeting = result.IsSuccess ? result.Value?.FirstOrDefault() : null;
            if (greeting == null)
            {
                return;
            }

            _greeting = greeting.Map();
            GreetingFor = categories.IsRetired ? GreetingType.Retired : GreetingType.OldUser;
        }
    }
}
