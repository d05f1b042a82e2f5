/*
 * Applies manually typed quantities to the cart. Typed text goes through ManualQtyHandler into the
 * item's input field. On confirmation, the normalised value either leaves the cart unchanged,
 * removes the item or changes its quantity.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.Cart.Managers;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using System;

namespace Lanmerio.Common.Ecom
{
	public class ShowQtyDialog : IShowQtyDialog
	{
		private readonly ManualQtyHandler _manualQtyHandler;
		private readonly Cart.Cart _cart;

		public ShowQtyDialog(ManualQtyHandler manualQtyHandler, Cart.Cart cart)
		{
			_manualQtyHandler = manualQtyHandler;
			_cart = cart;
		}

		public void OnQtyEnteredManually(ProductItemViewModel itemViewModel, string newQtyWithAlias)
		{
			var productOffer = _cart.GetFirst(itemViewModel.ProductOffer);
			itemViewModel.ManualInputQty = _manualQtyHandler.OnQtyEnteredManually(productOffer, itemViewModel, newQtyWithAlias);
		}

		public async Task OnChangeQtyDoneButtonClick(ProductItemViewModel cartItemViewModel)
		{
			var productOffer = _cart.GetFirst(cartItemViewModel.ProductOffer);

			var newQty = _manualQtyHandler.NormalizeQtyIfNeeded(cartItemViewModel, productOffer);

			// Quantities are doubles, so equality uses a 0.0001 tolerance. With 2 in the cart, a
			// normalised 2.00005 counts as unchanged, and only the input text is reset to the cart
			// count.
			if (Math.Abs(newQty - productOffer.Qty) < 0.0001)
			{
				cartItemViewModel.ManualInputQty = cartItemViewModel.ItemsInCartCount.ToString();
				return;
			}

			// A normalised value of zero removes the item rather than setting its quantity to
			// zero.
			if (Math.Abs(newQty) < 0.0001)
			{
				await _cart.RemoveItem(productOffer);
				return;
			}

			await _cart.ChangeItemQty(productOffer, newQty);

			cartItemViewModel.ManualInputQty = cartItemViewModel.ItemsInCartCount.ToString();
		}
	}
}
