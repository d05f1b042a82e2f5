/*
 * Opens a fragment by type, optionally passing a reference-type parameter. The boolean overloads
 * let the caller choose to add the fragment instead of replacing the current one.
 */
using AndroidX.Fragment.App;

namespace Lanmerio.Android.Base
{
    public interface INavigator
    {
        void NavigateTo<TFragment>() where TFragment : Fragment;

        void NavigateTo<TFragment>(bool add) where TFragment : Fragment;

        void NavigateTo<TFragment, TParameter>(TParameter parameter) where TFragment : Fragment
                                                                     where TParameter : class;
        void NavigateTo<TFragment, TParameter>(TParameter parameter, bool add) where TFragment : Fragment
            where TParameter : class;
    }
}
