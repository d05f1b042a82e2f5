/*
 * Forwards customer and order events to the Mellelia SDK. Each public method builds an anonymous
 * object, serializes it to JSON with Newtonsoft and passes it, with an operation name, to
 * ExecuteAsyncOperation on the shared Mellelia.Instance together with the application context. The
 * Task-returning methods return Task.CompletedTask right after that call, so awaiting them never
 * waits for the SDK to finish.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Cloud.Mellelia.Mobile_sdk;
using Lanmerio.Common.Analytics.MelleliaSdk;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Newtonsoft.Json;

namespace Lanmerio.Android.Analytics.MelleliaSdk
{
    /// <summary>
    /// Sends the customer and order events to the Mellelia SDK as asynchronous operations.
    /// </summary>
    internal class MelleliaAndroidSdk : IMelleliaPlatformSdk
    {
        /// <summary>
        /// The application context is process-wide rather than tied to an activity, so these calls
        /// can run while no screen is open.
        /// </summary>
        private static global::Android.Content.Context Context => global::Android.App.Application.Context;

        /// <summary>
        /// The binding holds no way to build a configuration, so the SDK gets none and uses its own.
        /// </summary>
        public void Init() => Mellelia.Instance.Init(Context, null, new List<Cloud.Mellelia.Mobile_sdk.Pushes.IMelleliaPushService>());

        public void LoginClient(ProfileModel profile) => Execute("MobileApp.AuthorizeCustomer", new { customer = Customer(profile) });

        public Task RegisterClientAsync(IUserContext userContext, bool isWantToReceiveSuggestions)
        {
            // The flag is serialized under its parameter name, isWantToReceiveSuggestions, next to
            // the customer object.
            Execute("MobileApp.RegisterCustomer", new { customer = Customer(userContext.Profile), isWantToReceiveSuggestions });
            return Task.CompletedTask;
        }

        public Task CustomerEditProfileAsync(ProfileModel profile, IEnumerable<SubscriptionCommunicationModel> subscriptions)
        {
            Execute("MobileApp.EditCustomer", new { customer = Customer(profile), subscriptions });
            return Task.CompletedTask;
        }

        public Task CreateOrder(IUserContext userContext, CheckoutCommitDto commit, CheckoutDto checkout)
        {
            Execute("MobileApp.CreateOrder", new { customer = Customer(userContext.Profile), commit, checkout });
            return Task.CompletedTask;
        }

        /// <summary>
        /// A null profile gives null, which serializes as "customer": null. Otherwise the JSON
        /// keeps the member names as written, since no serializer settings are passed: for example
        /// {"FirstName":…,"LastName":…,"Email":…,"Phone":…,"ids":{"ClientAccountId":…}}.
        /// </summary>
        private static object? Customer(ProfileModel? profile) => profile == null
            ? null
            : new { profile.FirstName, profile.LastName, profile.Email, profile.Phone, ids = new { profile.ClientAccountId } };

        /// <summary>
        /// Every event funnels through this one call, so the JSON shape of each body is fixed
        /// entirely by the anonymous objects built above.
        /// </summary>
        private static void Execute(string operation, object body) =>
            Mellelia.Instance.ExecuteAsyncOperation(Context, operation, JsonConvert.SerializeObject(body));
    }
}
