/*
 * Carries a shop's name, address and pickup directions and photos for an order; the photo list
 * starts empty, not null.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Profile.Orders.Models
{
    public class ShopInfoModel
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public string PickupDescription { get; set; }
        public List<string> PickupPhotoUrls { get; set; } = new List<string>();
        public bool CollectOrder { get; set; }
    }
}
