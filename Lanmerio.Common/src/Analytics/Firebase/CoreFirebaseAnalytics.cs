/*
 * Turns app actions into Firebase event names and parameter dictionaries; delivery is left to the
 * abstract members a platform subclass implements. The subclass must call Initialize for the user
 * id to be set from the profile and then kept in step with logins and logouts. Checkout reads the
 * shared cart and ecom context at the moment it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.Analytics.Firebase
{
    /// <summary>
    /// Builds the Firebase events; the platform subclass sends them. The user id follows logins
    /// and logouts once Initialize has run.
    /// </summary>
    public abstract class CoreFirebaseAnalytics
    {
        private readonly IUserContext _userContext;
        private readonly Ecom.Cart.Cart _cart;
        private readonly IEcomContext _ecomContext;

        protected CoreFirebaseAnalytics(IUserContext userContext, Ecom.Cart.Cart cart, IEcomContext ecomContext)
        {
            _userContext = userContext;
            _cart = cart;
            _ecomContext = ecomContext;
        }

        /// <summary>
        /// Each call adds another pair of handlers, so running it more than once would set the id
        /// several times per login or logout.
        /// </summary>
        protected virtual void Initialize()
        {
            SetUserId(_userContext.Profile);
            _userContext.AfterLoggedIn += () =>
            {
                SetUserId(_userContext.Profile);
                return Task.CompletedTask;
            };
            _userContext.AfterLoggedOut += () =>
            {
                SetUserId(null);
                return Task.CompletedTask;
            };
        }

        public abstract void TrackEvent(string eventName);

        public abstract void TrackEvent(string eventName, IDictionary<string, string> parameters);

        /// <summary>
        /// Object values are needed by Checkout for the numeric total and the nested items list,
        /// which a string dictionary cannot hold.
        /// </summary>
        protected abstract void TrackEvent(string eventName, IDictionary<string, object> parameters);

        public abstract void TrackScreen(string screenName);

        protected abstract void SetUserId(ProfileModel? model);

        /// <summary>
        /// The button name is the event name; the screen goes along when known.
        /// </summary>
        public void ButtonClick(string buttonName, string screenName = null)
        {
            // For example, ButtonClick("pay") sends a bare "pay" event, while ButtonClick("pay",
            // "cart") adds screen_name "cart".
            if (string.IsNullOrEmpty(screenName))
            {
                TrackEvent(buttonName);
                return;
            }

            TrackEvent(buttonName, new Dictionary<string, string> { ["screen_name"] = screenName });
        }

        public void Screen(string screenName, string screenTitle = null)
        {
            // The screen is always tracked; a screen_view event carrying the title follows only
            // when a title is given.
            TrackScreen(screenName);
            if (!string.IsNullOrEmpty(screenTitle))
            {
                TrackEvent("screen_view", new Dictionary<string, string>
                {
                    ["screen_name"] = screenName,
                    ["screen_title"] = screenTitle
                });
            }
        }

        public void NewYearGamePlay(NewYearGamePlayPosition position, NewYearGamePlayType type)
        {
            // Enum member names are lower-cased with the invariant culture, so the text does not
            // depend on the device locale.
            TrackEvent("new_year_game_play", new Dictionary<string, string>
            {
                ["position"] = position.ToString().ToLowerInvariant(),
                ["type"] = type.ToString().ToLowerInvariant()
            });
        }

        /// <summary>
        /// Reports the checkout step with the cart's lines and total.
        /// </summary>
        public void Checkout(FirebaseCheckoutProgress progress)
        {
            // Each price is stored as a boxed double, which the (double) cast in the sum below
            // relies on; unboxing a boxed decimal that way would throw.
            var items = _cart.Items.Select(item => (IDictionary<string, object>)new Dictionary<string, object>
            {
                ["item_id"] = item.Id.ToString(),
                ["item_name"] = item.Name ?? string.Empty,
                ["price"] = Convert.ToDouble(item.Price)
            }).ToList();

            // value is the sum of the listed prices, so lines at 100 and 250.5 give 350.5; an
            // empty cart gives 0 and an empty items list.
            TrackEvent("checkout_progress", new Dictionary<string, object>
            {
                ["checkout_step"] = progress.ToString(),
                ["receiving_method"] = _ecomContext.ReceivingMethod.ToString(),
                ["value"] = items.Sum(x => (double)x["price"]),
                ["currency"] = "RUB",
                ["items"] = items
            });
        }
    }
}
