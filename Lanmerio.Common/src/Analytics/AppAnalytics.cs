/*
 * Routes analytics calls through static nested facades, so callers need no injected services. Each
 * call looks its sink up in the DryIoc container at that moment through Sink. A sink registered
 * later is used from then on, and a missing one turns the call into a no-op. The Mellelia facade
 * returns a completed task when its sink is missing, so awaiting callers still go on. AppCenter
 * events go straight to the static AppCenter SDK, while the Ecom facade reports to the shared
 * AppMetrica buffer and, where it builds parameters, to Firebase.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics.Firebase;
using Lanmerio.Common.Analytics.MelleliaSdk;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using DryIoc;

namespace Lanmerio.Common.Analytics
{
    /// <summary>
    /// Static entry point for analytics events. Each nested facade forwards to its sink from the
    /// container; a facade whose sink is not registered drops the event.
    /// </summary>
    public static class AppAnalytics
    {
        /// <summary>
        /// The shared AppMetrica buffer registered in the container.
        /// </summary>
        public static YandexAppMetrica.AppMetrica AppMetrica =>
            DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<YandexAppMetrica.AppMetrica>();

        /// <summary>
        /// Null while the container is not set up or has no such registration.
        /// </summary>
        private static T Sink<T>()
            where T : class
        {
            // Resolution runs on every call and keeps no cached instance, so each event sees the
            // container as it is at that moment.
            try
            {
                return DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<T>(IfUnresolved.ReturnDefault);
            }
            catch (InvalidOperationException)
            {
                // Only InvalidOperationException is caught; any other exception from resolution
                // still reaches the facade's caller.
                return null;
            }
        }

        /// <summary>
        /// Calls the static AppCenter SDK directly, so no container registration is involved.
        /// </summary>
        public static class AppCenter
        {
            public static void TrackEvent(string name)
            {
                global::Microsoft.AppCenter.Analytics.Analytics.TrackEvent(name);
            }
        }

        /// <summary>
        /// Every member resolves CoreFirebaseAnalytics afresh and uses ?. to skip the call when it
        /// is not registered; the event names and parameters are built inside
        /// CoreFirebaseAnalytics.
        /// </summary>
        public static class Firebase
        {
            public static void ButtonClick(string buttonName, string screenName = null)
                => Sink<CoreFirebaseAnalytics>()?.ButtonClick(buttonName, screenName);

            public static void Screen(string screenName, string screenTitle = null)
                => Sink<CoreFirebaseAnalytics>()?.Screen(screenName, screenTitle);

            public static void NewYearGamePlay(NewYearGamePlayPosition position, NewYearGamePlayType type)
                => Sink<CoreFirebaseAnalytics>()?.NewYearGamePlay(position, type);

            public static void Checkout(FirebaseCheckoutProgress progress)
                => Sink<CoreFirebaseAnalytics>()?.Checkout(progress);
        }

        /// <summary>
        /// Cart and checkout events, reported to AppMetrica and Firebase.
        /// </summary>
        public static class Ecom
        {
            /// <summary>
            /// AppMetrica is told first, then Firebase gets view_cart. Amounts use the invariant
            /// culture, so 1234.5m is sent as "1234.5" whatever the device locale. A null items
            /// sequence counts as 0.
            /// </summary>
            public static void OnResumedCartScreen(decimal totalPrice, decimal totalOrderPrice, object cartId, IEnumerable<ProductOffer> items)
            {
                AppMetrica.CartScreenView();
                Sink<CoreFirebaseAnalytics>()?.TrackEvent("view_cart", new Dictionary<string, string>
                {
                    ["cart_id"] = cartId?.ToString() ?? string.Empty,
                    ["value"] = totalPrice.ToString(CultureInfo.InvariantCulture),
                    ["order_value"] = totalOrderPrice.ToString(CultureInfo.InvariantCulture),
                    ["items_count"] = (items?.Count() ?? 0).ToString(CultureInfo.InvariantCulture)
                });
            }

            /// <summary>
            /// item is dereferenced for the Firebase parameters, so a null item cannot be reported;
            /// a null Name goes out as an empty string.
            /// </summary>
            public static void RemoveFromCart(ProductOffer item)
            {
                AppMetrica.RemoveFromCart(item);
                Sink<CoreFirebaseAnalytics>()?.TrackEvent("remove_from_cart", new Dictionary<string, string>
                {
                    ["item_id"] = item.Id.ToString(),
                    ["item_name"] = item.Name ?? string.Empty
                });
            }

            /// <summary>
            /// A product tile came into view in a product list.
            /// </summary>
            public static void ViewItemInList(Product product)
                => Sink<CoreFirebaseAnalytics>()?.TrackEvent("view_item_list", new Dictionary<string, string>
                {
                    ["item_id"] = product.Id.ToString(CultureInfo.InvariantCulture),
                    ["item_name"] = product.Title ?? string.Empty
                });

            /// <summary>
            /// This member and the empty-cart members below report to AppMetrica alone; Firebase
            /// gets nothing from them.
            /// </summary>
            public static void OpenCheckoutScreen() => AppMetrica.CheckoutScreenView();

            public static void OpenEmptyCartScreenWithToCatalogueButton() => AppMetrica.OpenEmptyCartScreenWithToCatalogueButton();

            public static void TrackEmptyCartFavoritesShown() => AppMetrica.TrackEmptyCartFavoritesShown();

            public static void TrackEmptyCartRepeatLastOrderShown() => AppMetrica.TrackEmptyCartRepeatLastOrderShown();

            public static void OnEmptyCartScreenToCatalogueClick() => AppMetrica.OnEmptyCartScreenToCatalogueClick();

            public static void OnEmptyCartScreenToFavoritesClick() => AppMetrica.OnEmptyCartScreenToFavoritesClick();

            public static void OnEmptyCartScreenRepeatLastOrderClick() => AppMetrica.OnEmptyCartScreenRepeatLastOrderClick();
        }

        /// <summary>
        /// When no sink is registered, the async members fall back through ?? to
        /// Task.CompletedTask, so an await never meets null; LoginClient is synchronous and just
        /// does nothing.
        /// </summary>
        public static class MelleliaSdk
        {
            public static Task CustomerEditProfileAsync(ProfileModel profile, IEnumerable<SubscriptionCommunicationModel> subscriptions)
                => Sink<IMelleliaSdkAnalytics>()?.CustomerEditProfileAsync(profile, subscriptions) ?? Task.CompletedTask;

            public static Task RegisterClientAsync(IUserContext userContext, bool isWantToReceiveSuggestions)
                => Sink<IMelleliaSdkAnalytics>()?.RegisterClientAsync(userContext, isWantToReceiveSuggestions) ?? Task.CompletedTask;

            public static Task CreateOrder(IUserContext userContext, CheckoutCommitDto commit, CheckoutDto checkout)
                => Sink<IMelleliaSdkAnalytics>()?.CreateOrder(userContext, commit, checkout) ?? Task.CompletedTask;

            public static void LoginClient(ProfileModel profile) => Sink<IMelleliaSdkAnalytics>()?.LoginClient(profile);
        }

        /// <summary>
        /// Product views for the Digenetica recommendations; no sink is registered for them, so
        /// they are dropped.
        /// </summary>
        public static class Digenetica
        {
            public static void ViewProduct(Product product, List<string> breadcrumbs)
            {
            }
        }
    }
}
