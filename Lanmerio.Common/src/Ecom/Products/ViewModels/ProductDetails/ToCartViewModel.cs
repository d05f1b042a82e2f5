/*
 * Add-to-cart block of the product details screen, built on a shared ProductInCart. It turns the
 * cart count and cost into display properties. It forwards add and remove to the async cart
 * operations without awaiting them. It listens to ProductInCart so it can re-raise its computed
 * properties, run a three-second tooltip and hide the missing-modifications warning. All
 * subscriptions are added to Disposables.
 */
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Extensions;
using AsyncAwaitBestPractices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    public class ToCartViewModel : BaseItemViewModel
    {
        private readonly ProductInCart _productInCart;
        private readonly Product _product;
        private readonly List<string> _breadcrumbs;
        private readonly NotAllModificationsWarningViewModel _notAllModsWarningVm;
        /// <summary>
        /// Source for the pending tooltip hide; it is replaced on each ShowTooltip, so older timers
        /// see cancellation and do not hide.
        /// </summary>
        private CancellationTokenSource _tooltipTimerToken;

        /// <summary>
        /// Shows count and total cost while more can be added, and a fixed message otherwise.
        /// </summary>
        public AttributedText TooltipText => new AttributedText(
            _productInCart.CanAddToCart
                ? $"{ItemsInCartCountPresentation} на {TotalCost}"
                : "Товар закончился!");

        private bool _isTooltipEnabled;

        public bool IsTooltipEnabled
        {
            get => _isTooltipEnabled;
            private set
            {
                if (_isTooltipEnabled == value) return;
                _isTooltipEnabled = value;

                RaisePropertyChanged("IsTooltipEnabled");
            }
        }

        /// <summary>
        /// Both the interaction flag and full modification selection are required.
        /// </summary>
        public bool IsEnabled => _productInCart.IsCartInteractionEnabled && _productInCart.IsAllModificationsSelected;
        public bool IsCartQtyButtonsEnabled => _productInCart.ItemsInCartCount > 0;

        public string NotAllModsWarningText => _notAllModsWarningVm.Text;
        public bool IsNotAllModsWarningEnabled => _notAllModsWarningVm.IsEnabled;

        public bool CanRemove => _productInCart.ItemsInCartCount > 0;
        public bool CanAdd => _productInCart.CanAddToCart;
        /// <summary>
        /// The unit type comes from the price and falls back to Unit when Price is null.
        /// </summary>
        public string ItemsInCartCountPresentation => (_productInCart.ItemsInCartCount).FromProductToQty((_product.Price?.UnitType) ?? ProductUnitType.Unit, true, true);
        /// <summary>
        /// A count of zero or less gives the fixed title; otherwise the same quantity text as
        /// ItemsInCartCountPresentation.
        /// </summary>
        public string AddToCartButtonTitle => (_productInCart.ItemsInCartCount <= 0) ? "В корзину" : $"В корзине {GetQtyText()}";
        /// <summary>
        /// F2 with ru-RU uses a comma decimal separator and no grouping, so 1234.5 becomes "1234,50
        /// ₽".
        /// </summary>
        public string TotalCost => _productInCart.TotalCostInCart.ToString("F2", CultureInfo.GetCultureInfo("ru-RU")) + " ₽";


        public ToCartViewModel(
            ProductInCart productInCart,
            Product product,
            List<string> breadcrumbs,
            NotAllModificationsWarningViewModel notAllModsWarningVm)
        {
            _breadcrumbs = breadcrumbs;
            _notAllModsWarningVm = notAllModsWarningVm;
            _productInCart = productInCart;
            _product = product;

            // Every computed property depends on the count, so one count change re-raises all of
            // them.
            _productInCart
                .OnPropertyChanges(x => x.ItemsInCartCount)
                .Subscribe(_ => RaiseAllAutoPropertyPropertyChanged())
                .AddTo(Disposables);

            _productInCart
                .OnPropertyChanges(x => x.IsAllModificationsSelected)
                .Subscribe(_ => OnIsAllModsSelectedChanged())
                .AddTo(Disposables);
            
            // This is a second subscription to the same count; it drives only the tooltip.
            _productInCart
                .OnPropertyChanges(x => x.ItemsInCartCount)
                .Subscribe(_ => SetTooltipState())
                .AddTo(Disposables);

            _notAllModsWarningVm
                .OnPropertyChanges(x => x.IsEnabled)
                .Subscribe(_ => RaisePropertyChanged(nameof(IsNotAllModsWarningEnabled)))
                .AddTo(Disposables);
        }

        public void OnToCartButtonClicked()
        {
            // When interaction is disabled, clicks are dropped before analytics.
            if (!_productInCart.IsCartInteractionEnabled) return;

            // Sent before the modification check, so it fires even when the click only shows the
            // warning.
            AppAnalytics.Digenetica.ViewProduct(_product, _breadcrumbs);
            if (_productInCart.IsAllModificationsSelected)
            {
                _notAllModsWarningVm.IsEnabled = false;
                _productInCart
                    .AddOneItemToCartAsync()
                    .SafeFireAndForget();
            }
            else
            {
                _notAllModsWarningVm.IsEnabled = true;   
            }
        }

        /// <summary>
        /// Does no local check; CanRemove and CanAdd exist for binding.
        /// </summary>
        public void RemoveOneItemFromCart()
        {
            _productInCart.RemoveOneItemFromCartAsync()
                .SafeFireAndForget();
        }

        public void AddOneItemToCart()
        {
            _productInCart.AddOneItemToCartAsync()
                .SafeFireAndForget();
        }

        private void RaiseAllAutoPropertyPropertyChanged()
        {
            RaisePropertyChanged(nameof(TooltipText));
            RaisePropertyChanged(nameof(CanRemove));
            RaisePropertyChanged(nameof(CanAdd));
            RaisePropertyChanged(nameof(IsEnabled));
            RaisePropertyChanged(nameof(AddToCartButtonTitle));
            RaisePropertyChanged(nameof(TotalCost));
            RaisePropertyChanged(nameof(ItemsInCartCountPresentation));
            RaisePropertyChanged(nameof(IsCartQtyButtonsEnabled));
        }

        private void OnIsAllModsSelectedChanged()
        {
            // Only hides the warning. It is shown again only by a click with modifications
            // missing.
            if (_productInCart.IsAllModificationsSelected)
            {
                _notAllModsWarningVm.IsEnabled = false;
            }
            
            RaisePropertyChanged(nameof(IsEnabled));
        }

        private void SetTooltipState()
        {
            // A zero count hides the tooltip at once. Any positive count, including after a
            // removal, shows it and restarts the timer.
            if (_productInCart.ItemsInCartCount <= 0)
            {
                IsTooltipEnabled = false;
                return;
            }

            ShowTooltip();
        }

        private string GetQtyText()
        {
            return (_productInCart.ItemsInCartCount).FromProductToQty((_product.Price?.UnitType) ?? ProductUnitType.Unit, true, true);
        }

        private void ShowTooltip()
        {
            IsTooltipEnabled = true;
            // Cancels the earlier timer so it cannot hide the tooltip during the new three
            // seconds.
            _tooltipTimerToken?.Cancel();
            _tooltipTimerToken = new CancellationTokenSource();
            WaitAndHideToolTip(_tooltipTimerToken.Token)
                .SafeFireAndForget();
        }

        private async Task WaitAndHideToolTip(CancellationToken token)
        {
            // The delay itself ignores the token; cancellation is checked only after it ends. For
            // example, adds at 0 s and 2 s give a first timer that wakes at 3 s and returns, and a
            // second that hides at 5 s.
            await Task.Delay(3000).ConfigureAwait(false);
            if (token.IsCancellationRequested) return;
            IsTooltipEnabled = false;
        }
    }
}
