using System.Threading.Tasks;

namespace Lanmerio.Common.PersonalCabinet.Authorization.Managers
{
    /// <summary>
    /// Starts the platform's login screens. Each task completes with true once
    /// ProceedSuccessfulLogin is called.
    /// </summary>
    public interface ILoginManager
    {
        bool ShouldNavigateToProfile { get; set; }

        Task<bool> LoginAsync(bool displayOnboardings, bool wasNotAuth = false);
        Task<bool> ProceedLoyaltyRolloutCardOptions();
        Task<bool> OpenCardBlocked();
        void ProceedSuccessfulLogin();
    }
}
