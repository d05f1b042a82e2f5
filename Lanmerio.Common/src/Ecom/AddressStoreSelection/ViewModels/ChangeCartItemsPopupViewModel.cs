/*
 * Confirmation popup for a store change. On confirm it runs AddressChanger with the store selected
 * in the shared address context, plus the receiving method, flags, address and product passed in
 * the Parameter. A failure shows the changer's message in a snackbar and keeps the popup open.
 * Success closes the popup and then triggers ChangedCommand.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Cart;

namespace Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels
{
    /// <summary>
    /// Asks before the store changes under a filled cart. On confirm the address screen's choice
    /// (the store selected in the address context) is applied; ChangedCommand then lets the
    /// address screen close.
    /// </summary>
    public class ChangeCartItemsPopupViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly IAddressContext _addressContext;
        private readonly AddressChanger _addressChanger;
        private readonly IInfoMessageService _infoMessageService;
        private bool _inProgress;

        public ChangeCartItemsPopupViewModel(Parameter parameter, IAddressContext addressContext, AddressChanger addressChanger,
            IInfoMessageService infoMessageService)
        {
            _parameter = parameter;
            _addressContext = addressContext;
            _addressChanger = addressChanger;
            _infoMessageService = infoMessageService;
        }

        public string Title => "Сменить магазин?";

        public string Message => "Ассортимент и цены в другом магазине могут отличаться, часть товаров в корзине может стать недоступна";

        public string ConfirmButtonText => "Сменить";

        public string CancelButtonText => "Отмена";

        public bool InProgress
        {
            get => _inProgress;
            private set => SetProperty(ref _inProgress, value);
        }

        public UICommand ChangedCommand { get; } = new UICommand();

        public UICommand CloseCommand { get; } = new UICommand();

        public async Task OnConfirmClick()
        {
            // Taps are ignored while a change is running, so the changer is never started twice at
            // once.
            if (InProgress)
            {
                return;
            }

            InProgress = true;
            // When no store is selected a null is passed, and the changer's own failure message is
            // shown.
            var result = await _addressChanger.Change(_addressContext.SelectedReceivingMethod?.SelectedStore?.Store, _parameter.ReceivingMethod,
                _parameter.RegionSelectedManually, _parameter.IsFirstTimeAddressSelection, _parameter.ProductOffer, _parameter.Address);
            // Reset before the result is checked, so after a failure the confirm button works
            // again.
            InProgress = false;
            if (result.IsFailure)
            {
                _infoMessageService.ShowSnackbar(result.Error, SnackbarImage.Error);
                return;
            }

            // Close fires before Changed, so the popup is dismissed before the address screen
            // reacts.
            CloseCommand.Trigger();
            ChangedCommand.Trigger();
        }

        public void OnCancelClick() => CloseCommand.Trigger();

        /// <summary>
        /// Carries the address screen's choice apart from the store, which is read from the address
        /// context at confirm time.
        /// </summary>
        public class Parameter
        {
            public Parameter(ReceivingMethod receivingMethod, bool regionSelectedManually, bool isFirstTimeAddressSelection,
                DeliveryAddress address, ProductOffer productOffer)
            {
                ReceivingMethod = receivingMethod;
                RegionSelectedManually = regionSelectedManually;
                IsFirstTimeAddressSelection = isFirstTimeAddressSelection;
                Address = address;
                ProductOffer = productOffer;
            }

            public ReceivingMethod ReceivingMethod { get; }

            public bool RegionSelectedManually { get; }

            public bool IsFirstTimeAddressSelection { get; }

            public DeliveryAddress Address { get; }

            public ProductOffer ProductOffer { get; }
        }
    }
}
