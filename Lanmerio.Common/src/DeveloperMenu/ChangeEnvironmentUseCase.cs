/*
 * Switches the environment held by IEnvironmentManager after tearing down the state tied to the
 * old one: admin and e-commerce contexts are deinitialized, the user is logged out and the cart
 * cache is cleared.
 */
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;

namespace Lanmerio.Common.DeveloperMenu
{
    public class ChangeEnvironmentUseCase
    {
        private readonly IEnvironmentManager _environmentManager;
        private readonly IAdminContext _adminContext;
        private readonly IUserContext _userContext;
        private readonly IEcomContext _ecomContext;
        private readonly INavigationContext _navigationContext;
        private readonly Cart _cart;

        public ChangeEnvironmentUseCase(
            IEnvironmentManager environmentManager,
            IAdminContext adminContext,
            IUserContext userContext,
            IEcomContext ecomContext,
            INavigationContext navigationContext,
            Cart cart)
        {
            _environmentManager = environmentManager;
            _adminContext = adminContext;
            _userContext = userContext;
            _ecomContext = ecomContext;
            _navigationContext = navigationContext;
            _cart = cart;
        }

        /// <summary>
        /// Each step is awaited in turn, so the new environment is stored only after all teardown
        /// finishes; if any awaited call throws, the later steps are skipped and CurrentEnvironment
        /// keeps its old value.
        /// </summary>
        public async Task Execute(Environment environment)
        {
            await _adminContext.CleanDeinitialize();
            await _userContext.LogOut();
            await _ecomContext.CleanDeinitialize();
            await _cart.ClearCache();

            // Reset to false so the start of the extra onboardings counts as not yet shown under
            // the new environment.
            _navigationContext.IsStartForExtraOnboardingsShowed = false;
            _environmentManager.CurrentEnvironment = environment;
        }
    }
}
