/*
 * Holds one store's receiving options, payment flags, express-delivery window, weight limits and
 * order-value thresholds, as built from API data. The constructor spreads its flat argument list
 * over properties and packs the per-method order minimums into a nested MinCostsData, which
 * callers query by receiving method. Equality and hashing use only Id. Copy rewrites an existing
 * instance in place from another store, so holders of the old reference see the new values.
 */
using System;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.Replacements;

namespace Lanmerio.Common.Ecom.Address.Models
{
    public class Store
    {
        /// <summary>
        /// Argument order is positional and long; the express cost minimum and free threshold are
        /// taken once here and stored both as Express* properties and inside MinCosts.
        /// </summary>
        public Store(int id, string name,
                     string address, string workingHours, City city,
                     bool hasExpressDelivery, bool hasExpressDeliveryStartAndEnd, bool hasDelivery, bool hasStorePickUp,
                     bool hasCarPickup, bool hasStoreOnlinePayment, bool hasStoreOfflinePayment, bool hasStorePickupPoint,
                     bool hasDeliveryToDoor,
                     int expressWeightMax, decimal expressDeliveryStandardWeight, int expressCostFree, int expressCostMin,
                     DateTime expressStartAt, DateTime expressEndsAt, int expressDeliveryTime,
                     string deliveryStartTime, bool isDefaultInCity, int minCostForDelivery, int minCostForFreeDelivery,
                     int minCostForPickup, int minCostForCarPickup, int minCostAdultForPickup,
                     int minCostAdultForCarPickup,
                     int maxDeliveryWeightKg, int maxPickupWeightKg, int maxCarPickupWeightKg,
                     ReplacementsCollection replacements, string distanceFromUserLocation, decimal deliveryStandardWeight)
        {
            Id = id;
            Name = name;
            Address = address;
            WorkingHours = workingHours;
            City = city;
            HasExpressDelivery = hasExpressDelivery;
            HasExpressDeliveryStartAndEnd = hasExpressDeliveryStartAndEnd;
            HasDelivery = hasDelivery;
            HasStorePickUp = hasStorePickUp;
            HasStoreOnlinePayment = hasStoreOnlinePayment;
            HasStoreOfflinePayment = hasStoreOfflinePayment;
            HasCarPickup = hasCarPickup;
            HasStorePickupPoint = hasStorePickupPoint;
            HasDeliveryToDoor = hasDeliveryToDoor;
            ExpressWeightMax = expressWeightMax;
            ExpressDeliveryStandardWeight = expressDeliveryStandardWeight;
            ExpressCostFree = expressCostFree;
            ExpressCostMin = expressCostMin;
            ExpressStartAt = expressStartAt;
            ExpressEndsAt = expressEndsAt;
            ExpressDeliveryTime = expressDeliveryTime;
            DeliveryStartTime = deliveryStartTime;
            IsDefaultInCity = isDefaultInCity;
            // Arguments go in MinCostsData's own order (delivery, express, free delivery, free
            // express, pickup, car pickup, adult pickup, adult car pickup). MinCosts is built once
            // here, so later assignments to the settable ExpressCostMin or ExpressCostFree do not
            // change what MinCosts returns.
            MinCosts = new MinCostsData(minCostForDelivery, expressCostMin, minCostForFreeDelivery,
                                            expressCostFree,
                                            minCostForPickup, minCostForCarPickup, minCostAdultForPickup,
                                            minCostAdultForCarPickup);
            MaxDeliveryWeightKg = maxDeliveryWeightKg;
            MaxPickupWeightKg = maxPickupWeightKg;
            MaxCarPickupWeightKg = maxCarPickupWeightKg;
            Replacements = replacements;
            DistanceFromUserLocation = distanceFromUserLocation;
            DeliveryStandardWeight = deliveryStandardWeight;
        }

        /// <summary>
        /// Время доставки
        /// </summary>
        public string DeliveryStartTime { get; set; }

        /// <summary>
        /// Дата завершения экспресс-доставки
        /// </summary>
        public DateTime ExpressEndsAt { get; set; }

        public DateTime ExpressStartAt { get; set; }

        /// <summary>
        /// Максимальный вес подходящий под экспресс-доставку
        /// </summary>
        public int ExpressWeightMax { get; set; }

        /// <summary>
        /// Стандартный вес подходящий под экспресс-доставку
        /// </summary>
        public decimal ExpressDeliveryStandardWeight { get; set; }

        /// <summary>
        /// Минимальная стоимость экспресс-доставки
        /// </summary>
        public int ExpressCostMin { get; set; }

        /// <summary>
        /// Бесплатная доставка от этой суммы
        /// </summary>
        public int ExpressCostFree { get; set; }

        /// <summary>
        /// Время за которое будет доставлен заказ экспресс-доставкой
        /// </summary>
        public int ExpressDeliveryTime { get; set; }

        public bool HasExpressDelivery { get; private set; }

        /// <summary>
        /// Private; it is read only through HasExpressDeliveryWithTimePeriod.
        /// </summary>
        private bool HasExpressDeliveryStartAndEnd { get; }

        /// <summary>
        /// True only when both flags hold, e.g. a store offering express delivery whose start and
        /// end times were not supplied gives false.
        /// </summary>
        public bool HasExpressDeliveryWithTimePeriod => HasExpressDelivery && HasExpressDeliveryStartAndEnd;

        public int Id { get; private set; }

        public string Name { get; private set; }

        public string Address { get; private set; }

        public string WorkingHours { get; private set; }

        /// <summary>
        /// Делает ли магазин доставку
        /// </summary>
        public bool HasDelivery { get; private set; }

        public bool HasDeliveryToDoor { get; private set; }

        /// <summary>
        /// Самовывоз из магазина
        /// </summary>
        public bool HasStorePickUp { get; private set; }

        /// <summary>
        /// Самовывоз из магазина с автомобиля
        /// </summary>
        public bool HasCarPickup { get; private set; }

        /// <summary>
        /// Можно оплатить онлайн с магазина
        /// </summary>
        public bool HasStoreOnlinePayment { get; private set; }

        /// <summary>
        /// Можно оплатить с магазина
        /// </summary>
        public bool HasStoreOfflinePayment { get; private set; }

        public bool HasStorePickupPoint { get; set; }

        public City City { get; private set; }

        public bool IsDefaultInCity { get; private set; }

        public MinCostsData MinCosts { get; private set; }

        public int MaxDeliveryWeightKg { get; private set; }

        public int MaxPickupWeightKg { get; private set; }

        public int MaxCarPickupWeightKg { get; private set; }

        public ReplacementsCollection Replacements { get; private set; }

        public string DistanceFromUserLocation { get; private set; }

        public decimal DeliveryStandardWeight { get; private set; }

        /// <summary>
        /// Only the two delivery methods have a standard weight; Pickup, CarPickup or any other
        /// method returns 0 whatever the stored weights are.
        /// </summary>
        public decimal GetStandardWeightForDeliveryType(ReceivingMethod receivingMethod)
        {
            return receivingMethod switch
            {
                ReceivingMethod.Delivery => DeliveryStandardWeight,
                ReceivingMethod.ExpressDelivery => ExpressDeliveryStandardWeight,
                _ => 0
            };
        }

        /// <summary>
        /// Matches Equals by using Id alone; since Copy can change Id, a store must not be copied
        /// into while it sits in a hash set or is a dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Two stores with the same Id are equal even when every other value differs; any non-Store
        /// object, including null, is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(!(obj is Store store))
            {
                return false;
            }

            return store.Id == Id;
        }

        /// <summary>
        /// Overwrites this instance's values from another store while keeping the same object
        /// reference, so existing holders see the source's data. MinCosts is a class, so after this
        /// call both stores share the same MinCostsData object.
        /// </summary>
        public void Copy(Store from)
        {
            Id = from.Id;
            Name = from.Name;
            Address = from.Address;
            WorkingHours = from.WorkingHours;
            City = from.City;
            HasDelivery = from.HasDelivery;
            HasExpressDelivery = from.HasExpressDelivery;
            ExpressWeightMax = from.ExpressWeightMax;
            ExpressDeliveryStandardWeight = from.ExpressDeliveryStandardWeight;
            ExpressCostFree = from.ExpressCostFree;
            ExpressEndsAt = from.ExpressEndsAt;
            ExpressStartAt = from.ExpressStartAt;
            ExpressCostMin = from.ExpressCostMin;
            ExpressDeliveryTime = from.ExpressDeliveryTime;
            DeliveryStartTime = from.DeliveryStartTime;
            HasStorePickUp = from.HasStorePickUp;
            HasCarPickup = from.HasCarPickup;
            HasStoreOnlinePayment = from.HasStoreOnlinePayment;
            HasStoreOfflinePayment = from.HasStoreOfflinePayment;
            IsDefaultInCity = from.IsDefaultInCity;
            MinCosts = from.MinCosts;
            MaxDeliveryWeightKg = from.MaxDeliveryWeightKg;
            MaxPickupWeightKg = from.MaxPickupWeightKg;
            MaxCarPickupWeightKg = from.MaxCarPickupWeightKg;
            Replacements = from.Replacements;
            DistanceFromUserLocation = from.DistanceFromUserLocation;
            DeliveryStandardWeight = from.DeliveryStandardWeight;
            HasDeliveryToDoor = from.HasDeliveryToDoor;
        }

        /// <summary>
        /// Order-sum thresholds per receiving method. The ordinary minimums stay private and are
        /// read through GetMinCost, while the free-delivery thresholds are exposed directly as
        /// properties.
        /// </summary>
        public sealed class MinCostsData
        {
            private readonly int _minCostForDelivery;
            private readonly int _minCostForExpressDelivery;
            private readonly int _minCostForPickup;
            private readonly int _minCostForCarPickup;
            private readonly int _minCostAdultForPickup;
            private readonly int _minCostAdultForCarPickup;

            public int MinCostForFreeDelivery { get; }
            public int MinCostForFreeExpressDelivery { get; }

            public MinCostsData(int minCostForDelivery, int minCostForExpressDelivery, int minCostForFreeDelivery,
                                int minCostForFreeExpressDelivery,
                                int minCostForPickup, int minCostForCarPickup, int minCostAdultForPickup,
                                int minCostAdultForCarPickup)
            {
                _minCostForDelivery = minCostForDelivery;
                _minCostForExpressDelivery = minCostForExpressDelivery;
                _minCostForPickup = minCostForPickup;
                _minCostForCarPickup = minCostForCarPickup;
                _minCostAdultForPickup = minCostAdultForPickup;
                _minCostAdultForCarPickup = minCostAdultForCarPickup;
                MinCostForFreeDelivery = minCostForFreeDelivery;
                MinCostForFreeExpressDelivery = minCostForFreeExpressDelivery;
            }

            /// <summary>
            /// Returns the minimum order sum for a method. For Pickup and CarPickup the adult-cart
            /// flag selects the adult minimum; delivery and express ignore it. Any other method
            /// gets the largest of the delivery, pickup and car-pickup minimums, e.g. 500, 300 and
            /// 700 give 700; express and adult minimums play no part in that maximum.
            /// </summary>
            public int GetMinCost(ReceivingMethod deliveryMethod, bool isAdultInCart)
            {
                return deliveryMethod switch
                       {
                           ReceivingMethod.ExpressDelivery => _minCostForExpressDelivery,
                           ReceivingMethod.Delivery => _minCostForDelivery,
                           ReceivingMethod.Pickup => isAdultInCart ? _minCostAdultForPickup : _minCostForPickup,
                           ReceivingMethod.CarPickup => isAdultInCart
                               ? _minCostAdultForCarPickup
                               : _minCostForCarPickup,
                           _ => Math.Max(_minCostForDelivery, Math.Max(_minCostForPickup, _minCostForCarPickup))
                       };
            }
        }
    }
}
