/*
 * Applies a store choice in a fixed order. For delivery with an address, the address is saved
 * first: on the server for a signed-in user, then in the ecom context. Next the store and method
 * are saved on the server. Only after that are ActiveStore, ReceivingMethod and the manual flag
 * set in the context. Each failure stops the sequence and returns a user-facing message, and steps
 * already done are not undone.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Ecom.Address;
using Lanmerio.Common.Ecom.Address.Models;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.AddressStoreSelection
{
    /// <summary>
    /// Applies the address screen's choice: the delivery address, the store and the receiving
    /// method, on the server for a signed-in user and in the ecom context; then adds the product
    /// the user was adding when asked for an address.
    /// </summary>
    public class AddressChanger
    {
        private readonly IEcomContext _ecomContext;
        private readonly IUserContext _userContext;
        private readonly IUserAddressService _userAddressService;
        private readonly Func<Cart.Cart> _cart;

        public AddressChanger(IEcomContext ecomContext, IUserContext userContext, IUserAddressService userAddressService, Func<Cart.Cart> cart)
        {
            _ecomContext = ecomContext;
            _userContext = userContext;
            _userAddressService = userAddressService;
            _cart = cart;
        }

        public async Task<Result> Change(Store store, ReceivingMethod receivingMethod, bool regionSelectedManually,
                                         bool isFirstTimeAddressSelection, ProductOffer productOffer, DeliveryAddress address)
        {
            if (store == null)
            {
                return Result.Failure("Выберите магазин");
            }

            // For pickup methods, or when the address is null, the saved delivery address is left
            // untouched.
            if (receivingMethod.IsDelivery() && address != null)
            {
                // Guests keep the address only in the context.
                if (_userContext.Authorized)
                {
                    var saved = await _userAddressService.UpdateCurrentAddress(address);
                    if (saved.IsFailure)
                    {
                        return Result.Failure("Не удалось сохранить адрес");
                    }
                }

                _ecomContext.UpdateDeliveryAddressWithNotify(address);
            }

            var basketChanged = await _ecomContext.SaveOnServer(store, receivingMethod);
            if (basketChanged.IsFailure)
            {
                return Result.Failure("Не удалось сменить магазин");
            }

            _ecomContext.ActiveStore = store;
            _ecomContext.ReceivingMethod = receivingMethod;
            // && binds tighter than ||. A manual choice sets the flag. Otherwise a first-time
            // selection clears it, and a later selection keeps the previous value.
            _ecomContext.IsStoreSelectedManually = regionSelectedManually || !isFirstTimeAddressSelection && _ecomContext.IsStoreSelectedManually;

            // The cart is reloaded only when the server reports that the basket changed, and this
            // happens before the pending product is added.
            if (basketChanged.Value)
            {
                await _cart().Update(true);
            }

            if (productOffer != null)
            {
                await _cart().AddToBasket(productOffer);
            }

            return Result.Success();
        }
    }
}
