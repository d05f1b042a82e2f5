/*
 * Holds card data: number, CVC, QR value, balances by kind and status. The last balance update
 * time is stored in UTC and read back in local time.
 */
using Lanmerio.Common.LoyaltyProgram.Enums;
using Newtonsoft.Json;
using System;

namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class LoyaltyCardEntity
    {
        public string CardNumber { get; set; }
        public string Cvc { get; set; }
        public string QrCode { get; set; }
        public decimal PointsAmount { get; set; }
        public decimal EPointsAmount { get; set; }
        public decimal MarksAmount { get; set; }

        /// <summary>
        /// This property is not serialized itself. Json.NET writes the private UTC field instead,
        /// so the stored value does not depend on the device time zone.
        /// </summary>
        [JsonIgnore]
        public DateTime? LastBalanceUpdateTime
        {
            get
            {
                if (!_lastBalanceUpdateTimeUTC.HasValue)
                {
                    return null;
                }

                return _lastBalanceUpdateTimeUTC.GetValueOrDefault().ToLocalTime();
            }
            set
            {
                // A null value clears the field. Otherwise the time is converted to UTC, so a
                // local 12:00 at UTC+3 is stored as 09:00.
                _lastBalanceUpdateTimeUTC = value?.ToUniversalTime();
            }
        }

        /// <summary>
        /// [JsonProperty] makes Json.NET include this private field, so the timestamp survives a
        /// serialize and deserialize round trip.
        /// </summary>
        [JsonProperty]
        private DateTime? _lastBalanceUpdateTimeUTC;
        public LoyaltyCardStatus CardStatus { get; set; }
    }
}
