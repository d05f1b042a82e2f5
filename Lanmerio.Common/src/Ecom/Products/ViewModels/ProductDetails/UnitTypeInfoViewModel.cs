/*
 * Shows a notice for products priced by weight, explaining that the final cost may change. Show
 * makes it visible for five seconds unless the price unit type is Unit, and Hide can end that
 * early. A cancellation token keeps the expired timer from hiding the notice after Hide.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;
using AsyncAwaitBestPractices;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    public class UnitTypeInfoViewModel: BaseItemViewModel
    {
        /// <summary>
        /// Hide cancels the source created by the latest Show.
        /// </summary>
        private CancellationTokenSource _weightMessageToken;
        private readonly Product _product;

        public string Text => "Этот товар мы взвешиваем, исходя из выбранного Вами веса. " +
                              "Итоговая стоимость может быть изменена как в большую, так и в меньшую сторону и будет отображена в товарном чеке";

        private bool _isVisible;

        public bool IsVisible
        {
            get => _isVisible;
            private set
            {
                if (_isVisible == value) return;
                _isVisible = value;

                RaisePropertyChanged("IsVisible");
            }
        }
    
        public UnitTypeInfoViewModel(Product product)
        {
            _product = product;
        }
    
        public void Show()
        {
            _weightMessageToken = new CancellationTokenSource();
            OpenUnitTypeInfoAsync(_weightMessageToken.Token)
                .SafeFireAndForget();
        }

        public void Hide()
        {
            // While hidden, Hide returns early and does not cancel the token.
            if (!IsVisible) return;

            IsVisible = false;
            _weightMessageToken?.Cancel();
        }
    
        private async Task OpenUnitTypeInfoAsync(CancellationToken token)
        {
            // Only an explicit Unit type skips the notice; a null Price compares as not Unit, so
            // the notice is shown.
            if (_product.Price?.UnitType == ProductUnitType.Unit) return;
            IsVisible = true;
            await Task.Delay(5000).ConfigureAwait(false);
            // After Hide cancels, the timer returns without touching visibility.
            if(token.IsCancellationRequested) return;
            IsVisible = false;
        }
    }
}
