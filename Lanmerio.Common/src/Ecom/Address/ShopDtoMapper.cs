/*
 * Converts a ShopDto from the ecom API into a Store model for the given city. Absent DTO values
 * are replaced with defaults: zero for costs and standard weights, int.MaxValue for weight limits,
 * placeholder text for address and hours. Receiving and payment flags come from membership tests
 * on the DTO's method lists. Parsing of replacements does not abort the mapping; its exception is
 * logged through the supplied log service and the store is still returned.
 */
using Lanmerio.Common.Ecom.Address.Models;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.Replacements;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Profile.Orders.Enums;
using System;
using System.Linq;
using ReceiveMethod = Lanmerio.Common.Ecom.AddressStoreSelection.ReceivingMethod;

namespace Lanmerio.Common.Ecom.Address
{
    public static class ShopDtoMapper
    {
        public static Store ToStoreModel(this ShopDto dto, City city, ILogService logService)
        {
            // TimeWork and Workdays are dereferenced without checks, so they must be present; only
            // the open and close values may be null, in which case a placeholder replaces the
            // hours text.
            var openTime = dto.TimeWork.Workdays.Open;
            var closeTime = dto.TimeWork.Workdays.Close;
            var workTime = openTime != null && closeTime != null ? $"c {openTime} до {closeTime}" : "Нет данных по адресу магазина";

            DateTime? expressStartAt = null;
            DateTime? expressEndsAt = null;
            // Both express timestamps must be non-blank and both must parse with the current
            // culture; if either fails, neither is kept and the store reports no express time
            // window.
            if(!string.IsNullOrWhiteSpace(dto.ExpressEndsAt) && !string.IsNullOrWhiteSpace(dto.ExpressStartsAt)
               && DateTime.TryParse(dto.ExpressEndsAt, out var expressEndsAtResult)
               && DateTime.TryParse(dto.ExpressStartsAt, out var expressStartsAtResult))
            {
                expressEndsAt = expressEndsAtResult;
                expressStartAt = expressStartsAtResult;
            }

            // Missing express times fall back to DateTime.UtcNow, and the paired flag built from
            // HasValue tells callers those times are not real. Missing weight limits become
            // int.MaxValue so that no weight is rejected. Distance uses one decimal place, e.g.
            // 2.36 becomes "2.4 км", or null when absent.
            var store = new Store(dto.MerchantId,
                                  dto.Name,
                                  dto.AddressString ?? "Нет данных по адресу магазина",
                                  workTime,
                                  city,
                                  dto.ReceiveMethods.Contains(ReceiveMethod.ExpressDelivery),
                                  expressStartAt.HasValue && expressEndsAt.HasValue,
                                  dto.ReceiveMethods.Contains(ReceiveMethod.Delivery),
                                  dto.ReceiveMethods.Contains(ReceiveMethod.Pickup),
                                  dto.ReceiveMethods.Contains(ReceiveMethod.CarPickup),
                                  dto.PaymentMethods.Contains(PaymentMethod.Online),
                                  dto.PaymentMethods.Contains(PaymentMethod.Offline),
                                  dto.CollectOrder ?? false,
                                  dto.DeliveryToDoor ?? false,
                                  dto.ExpressDelivery?.WeightMax ?? 0,
                                  dto.ExpressDelivery?.StandardWeight ?? 0,
                                  dto.ExpressDelivery?.CostFree ?? 0,
                                  dto.ExpressDelivery?.CostMin ?? 0,
                                  expressStartAt ?? DateTime.UtcNow,
                                  expressEndsAt ?? DateTime.UtcNow,
                                  dto.ExpressDelivery?.DeliveryTime ?? 0,
                                  dto.DeliveryStartsAt ?? "",
                                  dto.Default,
                                  dto.Delivery?.CostMin ?? 0,
                                  dto.Delivery?.CostFree ?? 0,
                                  dto.Pickup?.CostMin ?? 0,
                                  dto.CarPickup?.CostMin ?? 0,
                                  dto.Pickup?.CostMinAdult ?? 0,
                                  dto.CarPickup?.CostMinAdult ?? 0,
                                  dto.Delivery?.WeightMax ?? int.MaxValue,
                                  dto.Pickup?.WeightMax ?? int.MaxValue,
                                  dto.CarPickup?.WeightMax ?? int.MaxValue,
                                  ReplacementsCollection.CreateInstance(dto.Replacements ?? Enumerable.Empty<ReplacementDto>(),
                                                                        out var replacementsParseException),
                                  dto.DistanceFromUserLocation.HasValue ? $"{dto.DistanceFromUserLocation.Value:F1} км" : null,
                                  dto.Delivery?.StandardWeight ?? 0);

            // A replacements parse failure is only logged; the store built above is returned
            // either way.
            if(replacementsParseException != null)
            {
                logService.LogError(nameof(StoreService),
                                    replacementsParseException.ToString(),
                                    LogType.ApiRequest,
                                    SystemType.MobileApp);
            }

            return store;
        }
    }
}
