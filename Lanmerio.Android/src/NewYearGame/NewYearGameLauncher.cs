using AndroidX.Fragment.App;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.NewYearGame
{
    /// <summary>
    /// Opens the game from a popup: the game is added over the main container with a back-stack
    /// entry, so Back returns to the screen under the popup.
    /// </summary>
    internal static class NewYearGameLauncher
    {
        public static void Open(FragmentActivity activity, Fragment current)
        {
            activity.SupportFragmentManager.BeginTransaction()
                .Add<NewYearGameFragment>(current, containerId: Resource.Id.mainContainer)
                .AddToBackStack(null)
                .Commit();
        }
    }
}
