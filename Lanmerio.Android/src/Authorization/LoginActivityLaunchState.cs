/*
 * Chooses which screen LoginActivity opens with when it is launched.
 */
namespace Lanmerio.Android.Authorization
{
    enum LoginActivityLaunchState
    {
        Auth,
        Onboarding,
        LoyaltyRolloutCardOptions,
        LoyaltyCardBlocked
    }
}
