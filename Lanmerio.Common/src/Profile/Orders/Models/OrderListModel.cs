/*
 * Holds an order for the lists with every field flat: delivery, store and pickup details are plain
 * fields rather than nested objects, and the amounts are not nullable.
 */
using System;
using System.Collections.Generic;
using Lanmerio.Common.Profile.Orders.Enums;

namespace Lanmerio.Common.Profile.Orders.Models
{
    /// <summary>
    /// An order as the order lists show it.
    /// </summary>
    public class OrderListModel
    {
        public int Id { get; set; }
        public string Number { get; set; }
        public DateTime CreatedAt { get; set; }
        public CustomerStatus Status { get; set; }
        public bool AwaitingPayment { get; set; }
        public string PaymentUrl { get; set; }
        public decimal Price { get; set; }
        public decimal DeliveryPrice { get; set; }
        public int Qty { get; set; }
        /// <summary>
        /// LastOrderViewModel reads DeliveryMethod together with Status to choose the receiving
        /// method and whether the arrival button is shown.
        /// </summary>
        public DeliveryMethod DeliveryMethod { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string DeliveryTime { get; set; }
        public string DeliveryAddress { get; set; }
        public List<ProductModel> Products { get; set; } = new List<ProductModel>();
        public string StoreName { get; set; }
        public string StoreAddress { get; set; }
        public string PickupPointDescription { get; set; }
        /// <summary>
        /// Starts empty, unlike OrderShopDto.PickupPhotoUrls, which has no default.
        /// </summary>
        public List<string> PickupPointImageUrls { get; set; } = new List<string>();
        public bool CollectOrder { get; set; }
    }
}
