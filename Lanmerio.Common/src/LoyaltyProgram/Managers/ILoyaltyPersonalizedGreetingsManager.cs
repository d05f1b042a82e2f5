using System.Threading.Tasks;
using Lanmerio.Common.LoyaltyProgram.Models;

namespace Lanmerio.Common.LoyaltyProgram.Managers
{
    /// <summary>
    /// The greeting shown once to users of a special category (old users, pensioners).
    /// </summary>
    public interface ILoyaltyPersonalizedGreetingsManager
    {
        GreetingType GreetingFor { get; }

        bool IsGreetingShouldBeShown { get; }

        LoyaltyPersonalizedGreetingEntity GetPersonalizedGreeting();

        void SetGreetingShouldBeShown(bool isShouldBeShown);

        Task TrySetupGreetingForOldUsers();

        public enum GreetingType
        {
            None,
            OldUser,
            Retired
        }
    }
}
