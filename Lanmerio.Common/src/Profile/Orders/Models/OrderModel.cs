/*
 * Holds the data for one order's details as non-nullable fields, with the store, the delivery and
 * the pickup point as nested models.
 */
using System;
using Lanmerio.Common.Profile.Orders.Enums;

namespace Lanmerio.Common.Profile.Orders.Models
{
    /// <summary>
    /// One order's details. A reply without an order or a delivery gives an empty model.
    /// </summary>
    public class OrderModel
    {
        public int Id { get; set; }
        public string Number { get; set; }
        public DateTime CreatedAt { get; set; }
        public CustomerStatus Status { get; set; }
        public bool AwaitingPayment { get; set; }
        public string PaymentUrl { get; set; }
        public decimal Price { get; set; }
        public decimal ProductsOnlyPrice { get; set; }
        public decimal DeliveryPrice { get; set; }
        public decimal UsedPoints { get; set; }
        /// <summary>
        /// A single payment method, although OrderDto carries a list of payments.
        /// </summary>
        public PaymentMethod PaymentMethod { get; set; }
        public bool IsCancellationPossible { get; set; }
        public ShopInfoModel Shop { get; set; }
        /// <summary>
        /// One delivery only, although the DTO can hold several.
        /// </summary>
        public DeliveryInfoModel Delivery { get; set; }
        public SelfPickupPointInfoModel SelfPickupPointInfo { get; set; }
    }
}
