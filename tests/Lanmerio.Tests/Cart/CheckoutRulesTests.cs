/*
 * Tests the cart and checkout rules through the app's own Cart, CheckoutService and
 * RemoteCartService, resolved from the test container and working against the test server.
 * Starting from an empty cart, the test checks the empty-cart error, the stock limit, free
 * delivery above the store's free-delivery sum, a promo code's discount and an unknown code's
 * refusal. It ends with two orders refused for no address and for an unavailable slot. The cart
 * keeps its lines after the refused orders. Leave in the finally block ends the session.
 */
using System;
using DryIoc;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.Cart.Errors;
using Lanmerio.Common.Ecom.DTO;
using Xunit;
using static Lanmerio.Tests.Cart.CartSteps;

namespace Lanmerio.Tests.Cart
{
    public class CheckoutRulesTests
    {
        /// <summary>
        /// The rules the cart and checkout rest on, through the app's own cart and checkout services
        /// against the server: the stock limit, free delivery from the store's free-delivery sum,
        /// the promo code's discount or refusal, and the order refused without an offered slot or
        /// (for delivery) an address, each with the server's message mapped to the app's error.
        /// </summary>
        [Fact]
        public void StockDeliveryPromoCodeAndOrderRules()
        {
            SignInWithEmptyCart();
            try
            {
                var cart = TestApp.Container.Resolve<Lanmerio.Common.Ecom.Cart.Cart>();
                var checkout = TestApp.Container.Resolve<CheckoutService>();
                var remote = TestApp.Container.Resolve<RemoteCartService>();

                var empty = checkout.GetData(new CheckoutDataRequest(2, "")).Result;
                Assert.Equal("Корзина пуста", Assert.IsType<CheckoutNoDataError>(empty.Error).Message);

                var cheese = new ProductOffer(id: 10, title: "Сыр твёрдый", normalPrice: 459, qtyInStock: 20);
                // 25 units is more than the 20 in stock, so the change fails and the server's cart
                // stays empty.
                Assert.True(cart.ChangeItemQty(cheese, 25).Result.IsFailure);
                Assert.Empty(Shopper().Lines);
                Assert.True(cart.ChangeItemQty(cheese, 7).Result.IsSuccess);

                Assert.True(TestApp.Container.Resolve<IStoreService>().SetCurrentStore(7, ReceivingMethod.Delivery).Result.IsSuccess);
                var free = remote.Items().Result.Value;
                // Seven units at 459 give 3213, which reaches the store's free-delivery sum, so
                // delivery is 0; the weight of 2.1 is 0.3 per unit.
                Assert.Equal((3213m, 0m, 2.1m), (free.Subtotal, free.DeliveryTotalPrice, free.TotalWeight));
                Assert.True(cart.ChangeItemQty(cart.GetFirst(cheese), 5).Result.IsSuccess);
                // Five units give 2295, under the free-delivery sum, so the 199 delivery price
                // applies: the sum lies between 2295 and 3213.
                Assert.Equal(199m, remote.Items().Result.Value.DeliveryTotalPrice);

                var promo = checkout.GetData(new CheckoutDataRequest(1, "SPRING10")).Result.Value.Summary;
                // The promo code's discount is 229 on the 2295 subtotal; the price is 2295 - 229 +
                // 199 = 2265, so delivery is added after the discount.
                Assert.Equal((229m, 2295m - 229m + 199m), (promo.Promocodes[0].Change.Value, promo.Price.Value));
                var unknown = checkout.GetData(new CheckoutDataRequest(1, "NOPE")).Result;
                Assert.Equal("Промокод NOPE не найден", Assert.IsType<CheckoutNoDataError>(unknown.Error).Message);

                CheckoutCommitDto Order(string date, string slot) => new CheckoutCommitDto
                {
                    Recipient = new CheckoutRecipient { Name = "Анна", Phone = "79990000001", Email = "anna@mail.example" },
                    Payment = new CheckoutPayment { PaymentMethod = "offline" },
                    Receive = new CheckoutReceive { MethodId = 1, DeliveryDate = date, DeliveryDateTime = slot },
                };
                // The time is moved three hours ahead of UTC and then one day on, so the date and
                // the slot fall on the next day on that clock.
                var tomorrow = DateTime.UtcNow.AddHours(3).AddDays(1);
                // This order has no delivery address, so delivery is refused with the address
                // error before the slot is looked at.
                Assert.IsType<IncorrectAddressError>(checkout.Commit(Order($"{tomorrow:yyyy-MM-dd}", $"{tomorrow:yyyyMMdd}-10:00")).Result.Error);
                var late = Order($"{tomorrow:yyyy-MM-dd}", $"{tomorrow:yyyyMMdd}-23:00");
                late.Receive.DeliveryAddress = new UserAddress { AddressString = "г Москва, ул Тверская, д 7" };
                // With an address, the 23:00 slot is refused with the "selected time unavailable"
                // message, as no such slot is offered.
                Assert.Equal("Выбранное время недоступно", Assert.IsType<CheckoutNoDataError>(checkout.Commit(late).Result.Error).Message);
                // The refused orders leave the cart as it was: one line with the 5 units set
                // above.
                Assert.Equal(5, Shopper().Lines[0].Count);
            }
            finally
            {
                Leave();
            }
        }
    }
}
