/*
 * Turns a cart DTO into a CartModel and collects the offers that failed to map, so callers can
 * refresh them. It also converts selected modifications into their DTO form.
 */
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Extensions;
using static Lanmerio.Common.Ecom.DTO.CartItemDtoMapper;

namespace Lanmerio.Common.Ecom.Cart
{
    public static class CartMapper
    {
        public static (CartModel Cart, List<ProductOffer> OffersToRefresh) ValidateAndMap(this CartDto dto)
        {
            // Each tuple holds a mapped offer in Item1, which is null when mapping fails, and in
            // Item2 a value whose GimaId identifies the item.
            var productTuples = dto.Items.Select(p => p.ToProductModel(forUnavailable: false)).ToList();
            var itemsUnavailable = dto.ItemsUnavailable.Select(p => p.ToProductModel(forUnavailable: true)).ToList();

            // Only offers that mapped successfully go into the model. Failed ones are gathered
            // below.
            var cart = new CartModel(
                   productTuples.SelectNotNull(t => t.Item1),
                   itemsUnavailable.SelectNotNull(t => t.Item1),
                   dto.Summary.Discounts.Select(d => new CartDiscount(
                       (float)d.Value.Value,
                       d.ValueInPercent.Value,
                       d.EndDate ?? "",
                       d.IsLoyaltyProgramDiscount)),
                   dto.Summary.DeliveryTotalPrice,
                   dto.Summary.DeliveryPrice,
                   dto.Summary.DeliveryOverPrice,
                   dto.Summary.TotalWeight,
                   dto.Summary.Sum.Value,
                   dto.Summary.Total.Value);

            // Entries that failed to map in either the available list or the unavailable list
            // become refresh candidates.
            var offersToRefresh = productTuples.Where(t => t.Item1 == null).Select(t => t.Item2)
                .Concat(itemsUnavailable.Where(t => t.Item1 == null).Select(t => t.Item2)).ToList();

            // Drops any candidate whose GimaId matches an unavailable item that did map, so an
            // offer already known as unavailable is not refreshed.
            offersToRefresh = offersToRefresh.Where(ip => itemsUnavailable.All(iu => iu.Item1?.GimaId != ip.GimaId))
                .ToList();

            return (cart, offersToRefresh);
        }

        public static List<SelectedModificationDto> ToDto(this List<SelectedModification> modifications)
        {
            // A null or empty list yields null, not an empty list.
            if (modifications == null || !modifications.Any())
            {
                return null;
            }
            // A modification with no value is sent with an empty key.
            return modifications.Select(c => new SelectedModificationDto { Code = c.Code, Value = c.Value?.Key ?? string.Empty }).ToList();
        }
    }
}
