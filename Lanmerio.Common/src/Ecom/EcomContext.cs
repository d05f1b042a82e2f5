using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Address;
using Lanmerio.Common.Ecom.Address.DTO;
using Lanmerio.Common.Ecom.Address.Models;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet;
using AsyncAwaitBestPractices;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;

namespace Lanmerio.Common.Ecom
{
    /// <summary>
    /// Keeps the shopping session in the "EcomContextPreferences" container: the store and the
    /// address as JSON, the flags as plain values. Setters notify only on a change.
    /// </summary>
    public class EcomContext : IEcomContext
    {
        private const string ECOM_CONTEXT_PREFERENCES = "EcomContextPreferences";

        private readonly Func<IStoreService> _storeService;
        private readonly IUserAddressService _userAddressService;
        private readonly IUserContext _userContext;
        private readonly TaskQueue _syncQueue = new TaskQueue();

        private Store _activeStore;
        private DeliveryAddress _deliveryAddress;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Starts with a no-op handler, so GetInvocationList is never empty.
        /// </summary>
        public event Func<Task> AfterAddressSet = () => Task.CompletedTask;

        /// <summary>
        /// The store service is resolved on use, so services that themselves depend on this
        /// context (location, for one) may sit behind it.
        /// </summary>
        public EcomContext(Func<IStoreService> storeService, IUserAddressService userAddressService, IUserContext userContext)
        {
            _storeService = storeService;
            _userAddressService = userAddressService;
            _userContext = userContext;

            // Read once; afterwards the fields are the truth and every change is written through.
            _activeStore = Restore<Store>(nameof(ActiveStore));
            _deliveryAddress = Restore<DeliveryAddress>(nameof(DeliveryAddress));
        }

        public Store ActiveStore
        {
            get => _activeStore;
            set
            {
                // Store equality is by id, so a new instance of the same store still replaces the
                // old one.
                if (ReferenceEquals(_activeStore, value)) return;

                PreferencesEx.Set(nameof(ActiveStore), value, ECOM_CONTEXT_PREFERENCES);
                _activeStore = value;
                OnPropertyChanged();
            }
        }

        public ReceivingMethod ReceivingMethod
        {
            get => (ReceivingMethod)Preferences.Get(nameof(ReceivingMethod), (int)ReceivingMethod.RegionDefault, ECOM_CONTEXT_PREFERENCES);
            set
            {
                if (ReceivingMethod == value) return;

                Preferences.Set(nameof(ReceivingMethod), (int)value, ECOM_CONTEXT_PREFERENCES);
                OnPropertyChanged();
                OnPropertyChanged(nameof(ReceivingMethodNotSelected));
            }
        }

        public bool ReceivingMethodNotSelected => ReceivingMethod == ReceivingMethod.Undefined || ReceivingMethod == ReceivingMethod.RegionDefault;

        public DeliveryAddress DeliveryAddress => _deliveryAddress;

        public bool IsStoreSelectedManually
        {
            get => Preferences.Get(nameof(IsStoreSelectedManually), false, ECOM_CONTEXT_PREFERENCES);
            set
            {
                if (IsStoreSelectedManually == value) return;

                Preferences.Set(nameof(IsStoreSelectedManually), value, ECOM_CONTEXT_PREFERENCES);
                OnPropertyChanged();
            }
        }

        public AgreeState AgeGateAgreement
        {
            get => (AgreeState)Preferences.Get(nameof(AgeGateAgreement), (int)AgreeState.None, ECOM_CONTEXT_PREFERENCES);
            set
            {
                if (AgeGateAgreement == value) return;

                Preferences.Set(nameof(AgeGateAgreement), (int)value, ECOM_CONTEXT_PREFERENCES);
                OnPropertyChanged();
            }
        }

        public void UpdateDeliveryAddressWithNotify(DeliveryAddress deliveryAddress)
        {
            PreferencesEx.Set(nameof(DeliveryAddress), deliveryAddress, ECOM_CONTEXT_PREFERENCES);
            _deliveryAddress = deliveryAddress;
            OnPropertyChanged(nameof(DeliveryAddress));

            // Callers do not wait for the handlers; a failing handler does not reach them.
            Task.WhenAll(AfterAddressSet.GetInvocationList()
                                        .OfType<Func<Task>>()
                                        .Select(handler => handler()))
                .SafeFireAndForget();
        }

        public async Task<Result<bool, DomainError>> SaveOnServer(Store store, ReceivingMethod receivingMethod)
        {
            if (!_userContext.Authorized)
            {
                return Result.Success<bool, DomainError>(false);
            }

            return await _storeService().SetCurrentStore(store.Id, receivingMethod);
        }

        public Task SyncReceiveMethodQueued(bool forceSyncCurrent = true)
        {
            return _syncQueue.Enqueue(() => SyncReceiveMethod(forceSyncCurrent));
        }

        public async Task RefreshCurrentStore()
        {
            // A guest's store is chosen on this device only; the server knows just the default.
            if (!_userContext.Authorized && _activeStore != null)
            {
                return;
            }

            Result<Store, DomainError> current = await _storeService().CurrentStore();
            if (current.IsFailure)
            {
                return;
            }

            if (_activeStore != null && _activeStore.Id == current.Value.Id)
            {
                // In place and silent: screens reload on a store change, and some of them refresh
                // the store while reloading.
                _activeStore.Copy(current.Value);
                PreferencesEx.Set(nameof(ActiveStore), _activeStore, ECOM_CONTEXT_PREFERENCES);
            }
            else
            {
                ActiveStore = current.Value;
            }
        }

        public Task CleanDeinitialize()
        {
            _activeStore = null;
            _deliveryAddress = null;
            Preferences.Clear(ECOM_CONTEXT_PREFERENCES);
            return Task.CompletedTask;
        }

        private async Task SyncReceiveMethod(bool forceSyncCurrent)
        {
            ReceiveMethodsResponseDataDTO server = null;
            if (_userContext.Authorized)
            {
                Result<ReceiveMethodsResponseDTO, DomainError> response = await _storeService().ReceiveMethods(null);
                server = response.IsSuccess && response.Value.Data is { IsReceiveMethodSet: true } data ? data : null;
            }

            var selected = server?.ReceiveMethods?.FirstOrDefault(method => method.IsSelectedMethod);

            if (forceSyncCurrent || _activeStore == null || (server?.Store != null && server.Store.MerchantId != _activeStore.Id))
            {
                await RefreshCurrentStore();
            }

            if (selected == null)
            {
                return;
            }

            var serverAddressLine = selected.DeliveryInfo?.Address;
            if (IsDelivery(selected.ReceiveMethod)
                && !string.IsNullOrEmpty(serverAddressLine)
                && serverAddressLine != _deliveryAddress?.AddressLine)
            {
                var address = await _userAddressService.CurrentAddress();
                if (address.IsSuccess && address.Value != null)
                {
                    UpdateDeliveryAddressWithNotify(address.Value);
                }
            }

            ReceivingMethod = selected.ReceiveMethod;
        }

        private static bool IsDelivery(ReceivingMethod method) =>
            method == ReceivingMethod.Delivery || method == ReceivingMethod.ExpressDelivery;

        /// <summary>
        /// A value saved by an older app version that no longer reads counts as absent.
        /// </summary>
        private static T Restore<T>(string key) where T : class
        {
            try
            {
                return PreferencesEx.Get<T>(key, ECOM_CONTEXT_PREFERENCES);
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
