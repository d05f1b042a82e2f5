/*
 * Holds one delivery of an order for display, with the address split into its parts and the
 * coordinates as plain doubles.
 */
using System;
using System.Collections.Generic;
using Lanmerio.Common.Profile.Orders.Enums;

namespace Lanmerio.Common.Profile.Orders.Models
{
    public class DeliveryInfoModel
    {
        public DeliveryMethod DeliveryMethod { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string DeliveryTime { get; set; }
        public string Address { get; set; }
        public string Region { get; set; }
        public string Area { get; set; }
        public string City { get; set; }
        public string Street { get; set; }
        public string House { get; set; }
        public string Block { get; set; }
        public string Porch { get; set; }
        public string Floor { get; set; }
        public string Flat { get; set; }
        /// <summary>
        /// Unlike the DTO, the coordinates are not nullable, so an absent value cannot be told
        /// apart from a real one here.
        /// </summary>
        public double GeoLat { get; set; }
        public double GeoLon { get; set; }
        /// <summary>
        /// Starts empty, so a delivery without products gives an empty list.
        /// </summary>
        public List<ProductModel> Products { get; set; } = new List<ProductModel>();
    }
}
