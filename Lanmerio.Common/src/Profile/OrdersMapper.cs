/*
 * Converts order DTOs from the ecom API into the models the profile screens use, through three
 * extension methods: a list of orders, a single "last order" summary, and a full order detail. All
 * three read only the first delivery of an order and ignore any further deliveries. Missing
 * nullable numbers fall back to defaults, mostly 0, so models never carry null prices or
 * quantities. The detail mapper is the only one that copies the full address, weights, initial
 * prices and payment method.
 */
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Profile.Orders.Dto;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Common.Profile.Orders.Models;
using System.Collections.Generic;
using System.Linq;

namespace Lanmerio.Common.Profile
{
    public static class OrdersMapper
    {
        /// <summary>
        /// Returns an empty list when either the wrapper or its Orders collection is null.
        /// Otherwise it creates one OrderListModel per DTO, in the order the API returned them.
        /// </summary>
        public static LinkedList<OrderListModel> ToModel(this OrdersDto orders)
        {
            if (orders?.Orders == null)
            {
                return new LinkedList<OrderListModel>();
            }

            // When Deliveries is null or empty, the model gets a default DeliveryDate, an empty
            // time and address, Qty 0, DeliveryMethod.BySelf and an empty product list. Qty counts
            // product lines, not units: a first delivery holding two products with Qty 3 and 1
            // gives Qty 2.
            return new LinkedList<OrderListModel>(orders?.Orders
                .Select(order => new OrderListModel
                {
                    CreatedAt = order.CreatedAt,
                    DeliveryDate = order.Deliveries?.FirstOrDefault()?.DeliveryDate ?? default,
                    DeliveryTime = order.Deliveries?.FirstOrDefault()?.DeliveryTime ?? string.Empty,
                    DeliveryAddress = order.Deliveries?.FirstOrDefault()?.AddressInfo.Address ?? string.Empty,
                    DeliveryPrice = order.DeliveryPrice ?? 0,
                    Id = order.Id ?? 0,
                    Number = order.Number,
                    Price = order.Price ?? 0,
                    Qty = order?.Deliveries?.FirstOrDefault()?.Products.Count ?? 0,
                    Status = order.CustomerStatus,
                    AwaitingPayment = order.AwaitingPayment,
                    PaymentUrl = order.PaymentUrl,
                    DeliveryMethod = order.Deliveries?.FirstOrDefault()?.DeliveryMethod ?? DeliveryMethod.BySelf,
                    Products = order.Deliveries?.FirstOrDefault()?.Products.Select(c => new ProductModel
                    {
                        ImageId = c.Image,
                        Code = c.Code,
                        SelectedModifications = c.SelectedModifications.Map(c.Modifications),
                        Price = c.Price ?? 0,
                        Qty = c.Qty ?? 0,
                        QtyInit = c.QtyInit ?? 0,
                        ItemId = c.ItemId ?? 0,
                        SourceItemId = c.SourceItemId,
                        DestItemId = c.DestItemId
                    }).ToList() ?? new List<ProductModel>(),
                    StoreName = order.Shop.Name,
                    StoreAddress = order.Shop.Address,
                    PickupPointDescription = order.Shop.PickupDescription ?? string.Empty,
                    PickupPointImageUrls = order.Shop.PickupPhotoUrls ?? new List<string>(),
                    CollectOrder = order.Shop.CollectOrder
                }));
        }

        /// <summary>
        /// Mirrors the list mapping for a single order, but leaves DeliveryAddress, StoreAddress
        /// and the products' SelectedModifications unset, so those keep the model's own defaults.
        /// The Qty and empty-delivery fallbacks are the same as in the list version.
        /// </summary>
        public static OrderListModel ToLastOrderModel(this OrderDto order)
        {
            return new OrderListModel
            {
                CreatedAt = order.CreatedAt,
                DeliveryDate = order.Deliveries?.FirstOrDefault()?.DeliveryDate ?? default,
                DeliveryTime = order.Deliveries?.FirstOrDefault()?.DeliveryTime ?? string.Empty,
                DeliveryPrice = order.DeliveryPrice ?? 0,
                Id = order.Id ?? 0,
                Number = order.Number,
                Price = order.Price ?? 0,
                Qty = order?.Deliveries?.FirstOrDefault()?.Products.Count ?? 0,
                Status = order.CustomerStatus,
                AwaitingPayment = order.AwaitingPayment,
                PaymentUrl = order.PaymentUrl,
                DeliveryMethod = order.Deliveries?.FirstOrDefault()?.DeliveryMethod ?? DeliveryMethod.BySelf,
                Products = order.Deliveries?.FirstOrDefault()?.Products.Select(c => new ProductModel
                {
                    ImageId = c.Image,
                    Code = c.Code,
                    Price = c.Price ?? 0,
                    Qty = c.Qty ?? 0,
                    QtyInit = c.QtyInit ?? 0,
                    ItemId = c.ItemId ?? 0,
                    SourceItemId = c.SourceItemId,
                    DestItemId = c.DestItemId
                }).ToList() ?? new List<ProductModel>(),
                StoreName = order.Shop.Name,
                PickupPointDescription = order.Shop.PickupDescription ?? string.Empty,
                PickupPointImageUrls = order.Shop.PickupPhotoUrls ?? new List<string>(),
                CollectOrder = order.Shop.CollectOrder
            };
        }

        /// <summary>
        /// Returns a plain new OrderModel in two cases: when the response has no order, and when
        /// the order has no first delivery. A caller cannot tell these two apart from the result.
        /// </summary>
        public static OrderModel ToModel(this OrderApiDto orderApi)
        {
            var order = orderApi.Order;
            if (order == null)
            {
                return new OrderModel();
            }

            // Only this first delivery feeds the Delivery model; any later deliveries are dropped.
            var delivery = order.Deliveries?.FirstOrDefault();
            if (delivery == null)
            {
                return new OrderModel();
            }

            // The fallbacks here differ from the list mappers. A missing Id becomes -1 rather than
            // 0, so an unknown id stays apart from a real 0. A missing product QtyInit becomes 1
            // rather than 0, so a product with Qty 2 and no QtyInit maps to Qty 2 with QtyInit 1.
            // Missing coordinates become 0. PaymentMethod comes from the first payment and
            // defaults to Online when there are no payments. SelfPickupPointInfo stays null unless
            // the DTO provides one.
            return new OrderModel()
            {
                Id = order.Id ?? -1,
                CreatedAt = order.CreatedAt,
                Number = order.Number,
                Status = order.CustomerStatus,
                AwaitingPayment = order.AwaitingPayment,
                PaymentUrl = order.PaymentUrl,
                DeliveryPrice = order.DeliveryPrice ?? 0,
                UsedPoints = order.UsedPoints ?? 0,
                Price = order.Price ?? 0,
                ProductsOnlyPrice = order.ProductsOnlyPrice,
                SelfPickupPointInfo = order.selfPickupPointInfo == null ?
                    null :
                    new SelfPickupPointInfoModel
                    {
                        Position = order.selfPickupPointInfo.Position,
                        Description = order.selfPickupPointInfo.Description,
                        ImageId = order.selfPickupPointInfo.ImageId
                    },
                Shop = new ShopInfoModel()
                {
                    Address = order.Shop.Address,
                    Name = order.Shop.Name,
                    PickupDescription = order.Shop.PickupDescription ?? string.Empty,
                    PickupPhotoUrls = order.Shop.PickupPhotoUrls ?? new List<string>(),
                    CollectOrder = order.Shop.CollectOrder
                },
                Delivery = new DeliveryInfoModel()
                {
                    DeliveryDate = delivery.DeliveryDate,
                    DeliveryMethod = delivery.DeliveryMethod,
                    DeliveryTime = delivery.DeliveryTime,
                    Address = delivery.AddressInfo.Address,
                    Area = delivery.AddressInfo.Area,
                    Block = delivery.AddressInfo.Block,
                    City = delivery.AddressInfo.City,
                    Flat = delivery.AddressInfo.Flat,
                    Floor = delivery.AddressInfo.Floor,
                    GeoLat = delivery.AddressInfo.GeoLat ?? 0,
                    GeoLon = delivery.AddressInfo.GeoLon ?? 0,
                    House = delivery.AddressInfo.House,
                    Porch = delivery.AddressInfo.Porch,
                    Region = delivery.AddressInfo.Region,
                    Street = delivery.AddressInfo.Street,
                    Products = delivery.Products.Select(c => new ProductModel()
                    {
                        ImageId = c.Image,
                        Name = c.Name,
                        Price = c.Price ?? 0,
                        PriceInit = c.PriceInit ?? 0,
                        Qty = c.Qty ?? 0,
                        QtyInit = c.QtyInit ?? 1,
                        Weight = c.Weight ?? 0,
                        ProductTypeIsPerKilo = c.ProductTypeIsPerKilo ?? false,
                        Code = c.Code,
                        SelectedModifications = c.SelectedModifications.Map(c.Modifications),
                        ItemId = c.ItemId ?? 0,
                        SourceItemId = c.SourceItemId,
                        DestItemId = c.DestItemId
                    }).ToList()
                },
                PaymentMethod = order.Payments?.FirstOrDefault()?.PaymentMethod ?? PaymentMethod.Online,
                IsCancellationPossible = order.IsCancellationPossible
            };
        }
    }
}
