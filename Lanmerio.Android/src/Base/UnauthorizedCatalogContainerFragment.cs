using Android.OS;
using Android.Views;
using Lanmerio.Android.Catalog;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// The signed-out catalogue tab: its child fragment manager holds the catalogue and the screens
    /// opened from it.
    /// </summary>
    internal class UnauthorizedCatalogContainerFragment : ContainerFragment
    {
        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // After recreation the child fragment manager restores the catalogue itself.
            if (savedInstanceState is null)
            {
                ChildFragmentManager.Replace<CatalogFragment>(Resource.Id.catalogContainer).Commit();
            }
        }

        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState) =>
            inflater.Inflate(Resource.Layout.fragment_unauthorized_catalog_container, container, attachToRoot: false);
    }
}
