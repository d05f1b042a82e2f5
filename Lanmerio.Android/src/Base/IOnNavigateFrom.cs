using Lanmerio.Common.Navigation;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// A screen asked whether it may be left.
    /// </summary>
    public interface IOnNavigateFrom
    {
        NavigationPossibilityType OnNavigateFrom();
    }
}
