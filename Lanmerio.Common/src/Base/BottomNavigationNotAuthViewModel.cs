using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.Search.Infrastructure;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Navigation;

namespace Lanmerio.Common.Base
{
    public class BottomNavigationNotAuthViewModel : ScreenViewModel 
    {
        private readonly Subject<Unit> _showProfile = new Subject<Unit>();

        private readonly SearchProductsManager _searchManager;
        
        public BottomNavigationNotAuthViewModel(
            SearchProductsManager searchManager)
        {
            _searchManager = searchManager;
        }

        /// <summary>
        /// Screen tracking is turned off for this tab bar view model.
        /// </summary>
        protected override bool ShouldTrackScreen => false;

        /// <summary>
        /// Debounced by 300 ms, so rapid repeated profile taps emit one event after the taps stop.
        /// </summary>
        public IObservable<Unit> ShowSProfileCommand => _showProfile.Debounce(300);
        
        public enum TabbarItem
        {
            Home,
            Catalog,
            Cart,
            Loyalty,
            Profile,
        }
        
        public override async Task Start()
        {
            await base.Start().ConfigureAwait(false);
        }

        public override async Task OnResumed()
        {
            await base.OnResumed();
            // Runs after the base resume handling on every resume, not only the first.
            SetReadyForNavigation();
        }

        /// <summary>
        /// Receives the source and target tabs of a switch; it currently takes no action.
        /// </summary>
        public void OnClicked(TabbarItem from, TabbarItem to)
        {
        }

        // We have a delay between a tab switch and the catalog screen opening. The lag is caused by the catalog category rebuild
        // We need to reset the catalog only after the screen has opened, but right after the tab switch button is tapped.
        // That's why we rebuild the category with a 100 ms delay to give ourselves some time for alayltics event handling and other possible operations
        public async Task DoResetSearchStateAsync()
        {
            // The search state reset waits 100 ms so the tab switch completes before the catalog
            // rebuild starts.
            await Task.Delay(100);
            _searchManager.ResetSearchState();
        }

        private void SetReadyForNavigation()
        {
        }

        /// <summary>
        /// Maps each tab to its analytics event name; any value outside the enum throws
        /// ArgumentOutOfRangeException. The loyalty name keeps the spelling "loyality", which must
        /// match the event name already in use.
        /// </summary>
        private static string GetTabbarName(TabbarItem item)
        {
            switch (item)
            {
                case TabbarItem.Home:
                    return "tabbar_tap_home";
                case TabbarItem.Catalog:
                    return "tabbar_tap_catalog";
                case TabbarItem.Cart:
                    return "tabbar_tap_cart";
                case TabbarItem.Loyalty:
                    return "tabbar_tap_loyality";
                case TabbarItem.Profile:
                    return "tabbar_tap_profile";
                default: throw new ArgumentOutOfRangeException(nameof(item), item, null);
            }
        }
    }
}
