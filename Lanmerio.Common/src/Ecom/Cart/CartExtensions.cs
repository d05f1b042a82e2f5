/*
 * Attaches a handler to the cart's item count event and returns a disposable that detaches that
 * same handler.
 */
using System;

namespace Lanmerio.Common.Ecom.Cart
{
    internal static class CartExtensions
    {
        public static IDisposable SubscribeCountChanged(this Cart cart, Action<ProductOffer> offer)
        {
            var disposer = new EBind.DisposableDelegate<Action<ProductOffer>>(offer,
                h => cart.ItemCountChanged -= h);
            cart.ItemCountChanged += disposer;
            return disposer;
        }
    }
}
