using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Holds one tab's screens in its child fragment manager: the tab's first screen, named by its
    /// Java class in the arguments, and the screens opened over it, each with its back stack entry.
    /// </summary>
    public class ContainerFragment : Fragment
    {
        private const string RootFragmentKey = "ContainerFragment.Root";

        public static ContainerFragment Create<TRoot>() where TRoot : Fragment
        {
            var container = new ContainerFragment { Arguments = new Bundle() };
            container.Arguments.PutString(RootFragmentKey, Java.Lang.Class.FromType(typeof(TRoot)).Name);
            return container;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) =>
            inflater.Inflate(Resource.Layout.fragment_tab_container, container, false);

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // A recreated container finds its screens restored by the child manager.
            if (savedInstanceState == null && ChildFragmentManager.Fragments.Count == 0)
            {
                var root = ChildFragmentManager.FragmentFactory.Instantiate(RequireActivity().ClassLoader, Arguments.GetString(RootFragmentKey));
                ChildFragmentManager.BeginTransaction()
                    .Add(Resource.Id.tabFrameLayout, root)
                    .Commit();
            }
        }
    }
}
