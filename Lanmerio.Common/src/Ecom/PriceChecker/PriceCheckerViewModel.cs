/*
 * Runs a scan-and-look-up loop gated by ScannerAnalysisEnabled. OnBarcodeResult accepts a code
 * only while the flag is set, clears the flag and starts LookUp in the background. LookUp ends by
 * triggering either a message or the product screen. The flag is set again only by
 * OnDialogErrorOkClicked after a message, or by OnResumed when the screen comes back, so one code
 * is handled at a time.
 */
using System.Linq;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.BarcodeScanner;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.PriceChecker.Page;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Networking;

namespace Lanmerio.Common.Ecom.PriceChecker
{
    /// <summary>
    /// The price checker: a scanned barcode is looked up in the active store's assortment; a
    /// product found opens its details (without the cart), a code the store does not know or a
    /// failed lookup is shown as a message. The camera analyses frames only while no lookup or
    /// message is pending.
    /// </summary>
    public class PriceCheckerViewModel : ScreenViewModel, IScannerViewModel
    {
        private readonly IPriceCheckerApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly IEcomContext _ecomContext;
        /// <summary>
        /// Starts as true, so the first scan after opening is accepted.
        /// </summary>
        private bool _scannerAnalysisEnabled = true;

        public PriceCheckerViewModel(IPriceCheckerApi api, IRequestExecutor requestExecutor, IEcomContext ecomContext)
        {
            _api = api;
            _requestExecutor = requestExecutor;
            _ecomContext = ecomContext;
        }

        protected override string ScreenName => "PriceChecker";

        public string Title => "Проверка цены";

        public string Hint => "Наведите камеру на штрихкод товара";

        public bool ScannerAnalysisEnabled
        {
            get => _scannerAnalysisEnabled;
            // SetProperty raises the change notification that tells the camera view whether to
            // analyse frames.
            private set => SetProperty(ref _scannerAnalysisEnabled, value);
        }

        public UICommand<ProductDetailsViewModel.Parameter> OpenProductCommand { get; } = new UICommand<ProductDetailsViewModel.Parameter>();

        public UICommand<UserMessage> ShowMessageCommand { get; } = new UICommand<UserMessage>();

        /// <summary>
        /// Back from the product's details, the camera reads the next code.
        /// </summary>
        public override async Task OnResumed()
        {
            await base.OnResumed().ConfigureAwait(false);
            ScannerAnalysisEnabled = true;
        }

        public void OnBarcodeResult(string text)
        {
            // Frames that arrive while a lookup or a message is pending are ignored, as are empty
            // or whitespace readings.
            if (!ScannerAnalysisEnabled || string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            // The flag is cleared before the lookup starts, so repeated frames of the same barcode
            // cannot start a second request.
            ScannerAnalysisEnabled = false;
            // SafeFireAndForget lets the scan callback return at once without awaiting the lookup.
            LookUp(text.Trim()).SafeFireAndForget();
        }

        public void OnDialogErrorOkClicked() => ScannerAnalysisEnabled = true;

        private async Task LookUp(string ean)
        {
            var store = _ecomContext.ActiveStore;
            if (store == null)
            {
                // No request is sent without an active store, because the lookup needs the store
                // id.
                ShowMessageCommand.Trigger(new UserMessage { Title = "Магазин не выбран", Message = "Выберите магазин, чтобы узнать цену товара" });
                return;
            }

            var request = new PriceCheckerRequestDto { Ean = ean, StoreId = store.Id };
            var result = await _requestExecutor.Execute(ct => _api.ProductByEan(request, ct)).ConfigureAwait(false);
            if (result.IsFailure)
            {
                // A failed request shows the error text, or an empty message when it has none.
                ShowMessageCommand.Trigger(new UserMessage { Title = "Не удалось проверить цену", Message = result.Error.Message ?? string.Empty });
                return;
            }

            // A null result list counts as not found, and the first entry with a product wins.
            var found = result.Value?.FirstOrDefault(r => r.Product != null);
            if (found == null)
            {
                ShowMessageCommand.Trigger(new UserMessage
                {
                    MessageState = MessageState.Default,
                    Title = "Товар не найден",
                    Message = $"Товара со штрихкодом {ean} нет в ассортименте магазина"
                });
                return;
            }

            // Scanning stays off while the details screen is open and comes back through
            // OnResumed.
            OpenProductCommand.Trigger(new ProductDetailsViewModel.Parameter(found.Product.Map(), ProductDetailsViewModel.ForCase.PriceChecker));
        }
    }
}
