/*
 * Drives a screen listing cart offers that became unavailable, each with suggested replacement
 * products. Start subscribes to cart changes and to the item list. Load then turns each
 * ReplacementData from the Parameter into a ProductReplacementItemViewModel through the injected
 * factories. Delete removes an offer from the cart and from the list, and ShowRecommended opens a
 * full product list. GoBackCommand fires once the cart reports no unavailable items. Subscriptions
 * and product view models are all registered with CloseDisposable.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

using Xamarin.Essentials;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    public class ProductsReplacementViewModel : ScreenViewModel
    {
        /// <summary>
        /// Pairs an offer with the products proposed to replace it; an empty array yields a row
        /// with no recommendations.
        /// </summary>
        public class ReplacementData
        {
            public ProductOffer Offer { get; }
            public Product[] Replacements { get; }

            public ReplacementData(ProductOffer offer, Product[] replacements)
            {
                Offer = offer;
                Replacements = replacements;
            }
        }

        public class Parameter
        {
            public IReadOnlyCollection<ReplacementData> Replacements { get; }

            public Parameter(IReadOnlyCollection<ReplacementData> replacements)
            {
                Replacements = replacements;
            }
        }

        private readonly Cart _ecomCart;
        private readonly IInfoMessageService _messageService;
        private readonly Func<ProductOffer, IReadOnlyList<ProductItemViewModel>, ProductReplacementItemViewModel> _replacementFactory;
        /// <summary>
        /// Load always passes CloseDisposable as the second argument.
        /// </summary>
        private readonly Func<Product, ICollection<IDisposable>, ProductItemViewModel> _productFactory;
        private readonly Parameter _parameter;

        /// <summary>
        /// Starts as "0" and is refreshed only by collection change events after Start.
        /// </summary>
        private string _itemCount = "0";
        private string _errorTitle = string.Empty;
        private string _errorMessage = string.Empty;
        private VisualState _state = VisualState.Default;

        public string Title => "Замена товаров";
        public string ItemCount
        {
            get => _itemCount;
            private set
            {
                if (string.Equals(_itemCount, value))
                {
                    return;
                }

                _itemCount = value;
                RaisePropertyChanged();
            }
        }
        public string ErrorTitle
        {
            get => _errorTitle;
            private set
            {
                if (string.Equals(_errorTitle, value))
                {
                    return;
                }

                _errorTitle = value;
                RaisePropertyChanged();
            }
        }
        public string ErrorMessage
        {
            get => _errorMessage;
            private set
            {
                if (string.Equals(_errorMessage, value))
                {
                    return;
                }

                _errorMessage = value;
                RaisePropertyChanged();
            }
        }
        public string ErrorButtonText => "Повторить";
        public VisualState State
        {
            get => _state;
            private set
            {
                if (_state == value)
                {
                    return;
                }

                _state = value;
                RaisePropertyChanged();
            }
        }
        public ObservableRangeCollection<ProductReplacementItemViewModel> Items { get; }
        public UICommand GoBackCommand { get; } = new UICommand();
        public UICommand<StaticProductListViewModel.Parameter> NavigateToListCommand { get; } = new UICommand<StaticProductListViewModel.Parameter>();

        public ProductsReplacementViewModel(
            Parameter parameter,
            Cart ecomCart,
            Func<ProductOffer, IReadOnlyList<ProductItemViewModel>, ProductReplacementItemViewModel> replacementFactory,
            Func<Product, ICollection<IDisposable>, ProductItemViewModel> productFactory,
            IInfoMessageService messageService
        )
        {
            _parameter = parameter;
            _ecomCart = ecomCart;
            _replacementFactory = replacementFactory;
            _productFactory = productFactory;
            _messageService = messageService;

            Items = new ObservableRangeCollection<ProductReplacementItemViewModel>();
        }

        public override async Task Start()
        {
            await base.Start();
            // OnCartChanged ignores the changed list itself and checks ItemsUnavailable instead.
            _ecomCart
                .CartChanged
                .Subscribe(OnCartChanged)
                .AddTo(CloseDisposable);
            // This is subscribed before Load so that each Add in Load updates ItemCount; for
            // example, three replacements end with ItemCount "3".
            Items
                .CollectionChangedAsObservable()
                .Select(x => Items.Count.ToString())
                .Subscribe(count => { ItemCount = count; })
                .AddTo(CloseDisposable);

            Load();
        }

        private void Load()
        {
            foreach (var data in _parameter.Replacements)
            {
                var recommendations = data
                    .Replacements
                    .Select(x => _productFactory.Invoke(x, CloseDisposable))
                    .ToArray();
                var item = _replacementFactory.Invoke(data.Offer, recommendations);
                Items.Add(item);
            }
        }

        /// <summary>
        /// If the item's Id matches no unavailable cart entry, or the removal fails, the same error
        /// snackbar is shown and the row stays. Only a successful removal drops the row from Items.
        /// </summary>
        public async Task Delete(ProductReplacementItemViewModel item)
        {
            var offer = _ecomCart.ItemsUnavailable.FirstOrDefault(x => x.Id == item.Id);
            if (offer != null)
            {
                var result = await _ecomCart.RemoveUnavailableItem(offer);
                if (result.IsSuccess)
                {
                    // Removing the row does not navigate back by itself; navigation happens
                    // through OnCartChanged if the cart's event then finds no unavailable items.
                    Items.Remove(item);
                    return;
                }
            }

            _messageService.ShowSnackbar("Упс, произошла ошибка. Попробуйте позже", SnackbarImage.Error);
        }

        public void ShowRecommended(ProductReplacementItemViewModel item)
        {
            var products = item
                .Recommendations
                .Select(x => x.Product);

            // Reuses the screen title as the list title and tags the source as RocketRetail.
            var parameter = new StaticProductListViewModel.Parameter(Title, products, StaticProductListViewModel.CameFrom.RocketRetail);
            NavigateToListCommand.Trigger(parameter);
        }

        /// <summary>
        /// Rebuilds every row from the original Parameter, not from the cart's current state.
        /// </summary>
        public void Retry()
        {
            Items.Clear();
            Load();
        }

        private void OnCartChanged(IReadOnlyList<ProductOffer> x)
        {
            // An empty ItemsUnavailable means nothing is left to replace, so the screen asks to
            // close.
            if (!_ecomCart.ItemsUnavailable.Any())
            {
                GoBackCommand.Trigger();
            }
        }
    }
}
