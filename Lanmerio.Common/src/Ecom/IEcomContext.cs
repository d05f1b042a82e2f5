using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Address.Models;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom
{
    /// <summary>
    /// The shopping session: the store prices and stock come from, how the order is received and
    /// where it is delivered. Kept across restarts.
    /// </summary>
    public interface IEcomContext : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by UpdateDeliveryAddressWithNotify, after DeliveryAddress has changed.
        /// </summary>
        event Func<Task> AfterAddressSet;

        Store ActiveStore { get; set; }

        ReceivingMethod ReceivingMethod { get; set; }

        /// <summary>
        /// True while no receiving method was chosen, or only a region.
        /// </summary>
        bool ReceivingMethodNotSelected { get; }

        DeliveryAddress DeliveryAddress { get; }

        bool IsStoreSelectedManually { get; set; }

        AgreeState AgeGateAgreement { get; set; }

        /// <summary>
        /// Stores the address and always notifies, even when the same instance is set again.
        /// </summary>
        void UpdateDeliveryAddressWithNotify(DeliveryAddress deliveryAddress);

        /// <summary>
        /// Saves the store and method as the user's choice on the server; the value tells whether
        /// the server changed the cart. Guests have no server choice, so for them it succeeds with
        /// false without a request. The context itself is not changed.
        /// </summary>
        Task<Result<bool, DomainError>> SaveOnServer(Store store, ReceivingMethod receivingMethod);

        /// <summary>
        /// Takes over the method, store and address chosen on the server (another device may have
        /// changed them). Calls run one at a time. With forceSyncCurrent the store data is reloaded
        /// even when the store is unchanged.
        /// </summary>
        Task SyncReceiveMethodQueued(bool forceSyncCurrent = true);

        /// <summary>
        /// Reloads the active store from the server. A store with the same id is updated in place
        /// without a change notification.
        /// </summary>
        Task RefreshCurrentStore();

        /// <summary>
        /// Forgets everything, in memory and on disk, without notifying.
        /// </summary>
        Task CleanDeinitialize();
    }
}
