/*
 * Backs a screen that lists cart products unavailable for order and lets the user remove them. The
 * listed items come in through Parameter, and the cart is held for removal. Deleting matches cart
 * items by GimaId against the listed Ids and removes them one at a time while State shows
 * InProgress. It then fires CloseErrorProductsScreen, the same command the close button triggers.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lanmerio.Common.Ecom.ErrorProducts
{
    public class ErrorProductsViewModel : ScreenViewModel
    {
        public List<ErrorProductViewModel> ErrorProductViewModels { get; } = new List<ErrorProductViewModel>();
        public string Title = "Товары недоступны для заказа";
        public string Subtitle = "Удалите их из корзины, чтобы оформить заказ";
        public string ButtonText = "Удалить товары";
        public UICommand CloseErrorProductsScreen = new UICommand();

        private Cart.Cart _cart;
        public ErrorProductsViewModel(Parameter parameter, Cart.Cart cart)
        {
            _cart = cart;
            ErrorProductViewModels.AddRange(parameter.ErrorProductViewModels);
        }

        private VisualState state;
        public VisualState State
        {
            get => state;
            set
            {
                // Returning early on an equal value keeps PropertyChanged from firing when nothing
                // changed.
                if (state == value)
                {
                    return;
                }

                state = value;
                RaisePropertyChanged(nameof(State));
            }
        }
        public enum VisualState
        {
            Default,
            InProgress,
        }

        public class Parameter
        {
            public ErrorProductViewModel[] ErrorProductViewModels { get; }

            public Parameter(ErrorProductViewModel[] errorProductViewModels)
            {
                this.ErrorProductViewModels = errorProductViewModels;
            }
        }

        public void OnCloseClicked()
        {
            CloseErrorProductsScreen.Trigger();
        }

        public async Task OnDeleteClicked()
        {
            State = VisualState.InProgress;
            // ToList takes a fixed snapshot, so the loop does not enumerate _cart.Items while
            // removals run; a cart item matches when its GimaId equals any listed Id.
            var offersForRemove = _cart.Items.Where(x => ErrorProductViewModels.Any(y => y.Id == x.GimaId)).ToList();
            foreach (var item in offersForRemove)
            {
                await _cart.RemoveItem(item);
            }
            // This runs only after every removal finishes; if RemoveItem throws, State stays
            // InProgress and the close command is not fired.
            State = VisualState.Default;
            CloseErrorProductsScreen.Trigger();
        }
    }

    public class ErrorProductViewModel
    {
        public string Id { get; }
        public string Title { get; }
        public string ImageUrl { get; }

        public ErrorProductViewModel(string id, string title, string imageUrl)
        {
            Id = id;
            Title = title;
            ImageUrl = imageUrl;
        }
    }
}
